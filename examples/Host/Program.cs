using System;
using ATSIICore;
using ATSIICore.ColorLibrary;
using CyreLin;
using CyreLin.Utility;
using GenericGUI;

namespace Host
{
    /// <summary>
    /// Plays the host application: "signin" shows the sign-in dialog, "chooser" signs in silently
    /// and shows the palette chooser, "check" checks the subscriptions for new revisions.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Log4NetLogImplementation.ConfigureWithDefaults(false);
            var ats2IniFile = new ATS2IniFile();
            var shower = new Shower();

            switch (args.Length > 0 ? args[0] : "signin")
            {
                case "signin":
                    new PLDialogs(ats2IniFile).CreateSignInPresenter(shower).ShowDialog();
                    break;
                case "chooser":
                    var dialogs = new PLDialogs(ats2IniFile);
                    dialogs.CreateSignInPresenter(shower).SilentLogin();
                    dialogs.CreatePaletteChooserPresenter(shower).ShowDialog();
                    break;
                case "check":
                    new PLSubscribedPalettes(ats2IniFile, new ColorDataSource()).CheckStatus();
                    break;
                default:
                    Console.WriteLine("usage: Host.exe [signin|chooser|check]");
                    break;
            }
        }
    }
}
