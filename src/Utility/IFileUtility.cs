/*
 * Interface over file and directory work: path parsing, listing with extension filters, copy, move
 * and delete, temp files, timestamps, and byte, string or stream I/O. Default values on its
 * optional parameters are compiled into each call site from this interface, not taken from the
 * implementing class.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CyreLin.Utility
{
    public interface IFileUtility
    {
        string GetFullPath(string path);

        string GetParentName(string path);

        string GetParentFullPath(string path);

        bool ParentPathExists(string filePath);

        string GetPathRoot(string path);
 
        string GetDirOrFileName(string path);

        /// <summary>
        /// Both extension filters default to null and search stays in the top directory unless
        /// searchSubDirs is true. These defaults come from this declaration for callers typed
        /// against the interface.
        /// </summary>
        IList<string> GetFullPathsOfFilesInDir(string path, bool searchSubDirs = false, string[] extensionsToInclude = null, string[] extensionsToExclude = null);

        int CountFilesInDir(string path, bool searchSubDirs = false, string[] extensionsToInclude = null, string[] extensionsToExclude = null);

        /// <summary>
        /// With no extensions passed, params supplies an empty array rather than null.
        /// </summary>
        IList<string> GetFullPathsOfFilesWithNameMask(string path, string prefix, string suffix, params string[] extensionsToInclude);

        string[] GetFullPathsOfDirectoriesInDir(string path);

        string GetRelativeUriPathOfFileInSubDir(string parentPath, string subPath);

        bool DeleteFile(string path, bool checkIfExists = false);

        void ReplaceFile(string sourceFilePath, string destinationFilePath);

        void MoveDirectory(string sourceDirName, string destDirName);

        void MoveFile(string sourceFilePath, string destFilePath);

        void DeleteDirectory(string path);

        string GetSpecialFolder(Environment.SpecialFolder specialFolder);

        void EnsurePathToFileExists(string path);

        string EnsureDirectoryExists(string path);

        bool DirectoryExists(string path);

        bool DirectoryIsHidden(string path);

        void HideFile(string filePath);

        /// <summary>
        /// Each flag defaults to false, so SetFileFlags(path) passes false for read-only, temporary
        /// and hidden alike.
        /// </summary>
        void SetFileFlags(string filePath, bool isReadOnly = false, bool isTemporary = false, bool isHidden = false);

        bool IsFile(string path);

        bool FileExists(string path);

        double GetFileSize(string filePath);

        void CreateDirectory(string path);

        string CreateSubDirectory(string path, string name);

        string GetFileContentAsStringTryMultipleTimes(string filePath);

        string GetPathRelativeToApp(string path);

        string GetFileContentsAsString(string path);

        string GetFullPathOnSameDriveAsApp(string path);

        string GetFileNameWithoutExtension(string filePath);

        string GetExtension(string fileName);

        string[] GetPathParts(string path);

        void SetCurrentDirectoryToAppBase();

        string AppBaseDirectory { get; }

        /// <summary>
        /// Overwriting is off unless shouldOverwrite is passed as true.
        /// </summary>
        void CopyFile(string sourceFilePath, string destFilePath, bool shouldOverwrite = false);

        void CopyDirectory(string sourceDirectory, string targetDirectory, bool shouldOverwrite = false);

        string GetTempFolderPath();

        string GetTempFilePath(string folderPath = null, string fileExtension = null);

        string GetTempFilePathSimilarTo(string filePath);

        string CreateTempFolder(string folderExtension = null);

        DateTime GetFileModifiedDate(string filePath);

        string GetFileModifiedUtcDateString(string filePath);

        /// <summary>
        /// CombinePath("a", "b") binds here with ensureExists false. Three or more path strings
        /// cannot bind to this overload and need the one below with a leading bool.
        /// </summary>
        string CombinePath(string path1, string path2, bool ensureExists = false);

        /// <summary>
        /// ensureExists comes first because a params array must be the last parameter, e.g.
        /// CombinePath(true, root, "logs", "today").
        /// </summary>
        string CombinePath(bool ensureExists, params string[] paths);

        bool ArePathsEqual(string path1, string path2);

        byte[] ReadBytesFromFile(string path);

        void WriteBytesToFile(byte[] bytes, string path);

        string WriteBytesToTempFile(byte[] bytes);

        void WriteStringToFile(string fileContent, string path);

        /// <summary>
        /// lockFile and retriesAllowed default to false and 0, so a plain call asks for neither
        /// locking nor retries.
        /// </summary>
        Stream OpenReadStream(string filePath, bool lockFile = false, int retriesAllowed = 0);

        IEnumerable<string> OpenReadStreamLines(string filePath);

        Stream OpenWriteFileStream(string filePath);

        string GetUnquotedFilePath(string filePath);

        string GetBackupFilePath(string filePath);
    }
}
