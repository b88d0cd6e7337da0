using System;
using System.IO;

namespace NYAppCommon.Utils.XlsXlsxUtils
{
    /// <summary>
    /// A temporary copy of an Excel workbook beside it (ExcelName), so that importing it leaves
    /// the source untouched; DeleteTempFile removes the copy again.
    /// </summary>
    public static class CopyATableFile
    {
        /// <summary>The outcomes; the names after the first of each value are the other names callers use.</summary>
        public enum ProcessStatus
        {
            OperationSucceed = 0,
            CopyFileSuccess = 0,
            Success = 0,
            fileCopied = 0,
            OperationSucceedDel = 1,
            DeleteSourceFileSuccess = 1,
            MoveSuccess = 1,
            tempFileDeleted = 1,
            FileDoesNotExist = 2,
            NotFindeSourcePath = 2,
            FileNotExit = 2,
            fileNotExists = 2,
            DocumentOccupation = 3,
            BeUsed = 3,
            FileBusy = 3,
            fileInUse = 3,
            ThereAreNoTHeFilePathParameters = 4
        }

        private const string TempPrefix = "~copy_";

        /// <summary>The path of the last copy made.</summary>
        public static string ExcelName { get; private set; }

        /// <summary>Copies the workbook to ExcelName; with deleteSource the source goes afterwards (a move).</summary>
        public static ProcessStatus CopyWorkbook(string path, bool deleteSource)
        {
            if (string.IsNullOrEmpty(path))
            {
                return ProcessStatus.ThereAreNoTHeFilePathParameters;
            }
            if (!File.Exists(path))
            {
                return ProcessStatus.FileDoesNotExist;
            }
            var copyPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), TempPrefix + Path.GetFileName(path));
            try
            {
                File.Copy(path, copyPath, true);
                if (deleteSource)
                {
                    File.Delete(path);
                }
            }
            catch (IOException)
            {
                return ProcessStatus.DocumentOccupation;
            }
            ExcelName = copyPath;
            return ProcessStatus.OperationSucceed;
        }

        /// <summary>Deletes the last copy when it is in the folder.</summary>
        public static ProcessStatus DeleteTempFile(string folder)
        {
            if (ExcelName == null || !string.Equals(Path.GetDirectoryName(ExcelName), Path.GetFullPath(folder), StringComparison.OrdinalIgnoreCase))
            {
                return ProcessStatus.FileDoesNotExist;
            }
            try
            {
                File.Delete(ExcelName);
            }
            catch (IOException)
            {
                return ProcessStatus.DocumentOccupation;
            }
            ExcelName = null;
            return ProcessStatus.OperationSucceedDel;
        }
    }
}
