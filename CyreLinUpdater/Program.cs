using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Targets;
using CyreLin;
using CyreLin.Utility;

namespace CyreLinUpdater
{
    /// <summary>
    /// Started by the library once subscriptions change or updates are accepted: signs in as
    /// PLSubscribedPalettes does and imports the subscribed palettes into the colour library.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Log4NetLogImplementation.ConfigureWithDefaults(true);
            var ats2IniFile = new ATS2IniFile();
            var connection = new PLDialogs(ats2IniFile);

            // Personal credentials are tried only after the built-in sign-in; without stored ones
            // the personal wrapper lists nothing.
            if (connection.SignInModel.ConnectWithBuiltInCredentials())
            {
                connection.SignInModel.ConnectWithCredentials();
            }

            var subscriptions = ats2IniFile.GetCyreLinSubscriptions();
            var logger = new Log4NetLogImplementation();
            logger.InfoFormat("Importing {0} subscribed palettes", subscriptions.Count);
            new PLUpdater(connection.BuiltInPLSDKWrapper, connection.PLSDKWrapper).Update(new DefaultTargetGenerator(),
                new ColorDataSource(), new TargetDataSource(), subscriptions,
                connection.BuiltInPLSDKWrapper.GetPalettes(), connection.PLSDKWrapper.GetPalettes(), false, false);
            logger.Info("Import finished");
        }
    }
}
