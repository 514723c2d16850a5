/*
 * Reads and writes small option files whose presence or content switches behaviour. Each instance
 * is bound to one FileType, which fixes the file name. Each call names one or more FileLocation
 * values, which pick a folder under either the user path or the addon path given to the
 * constructor. The read methods try locations in the order passed and use the first file that
 * exists; their errors are shown in a message box and reported as false or null. CreateFile and
 * DeleteFile work on a single location and let exceptions reach the caller.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RendaTo.Control
{
    public class FileOptionController
    {
        /// <summary>
        /// Chosen once per instance; every path this object builds uses the file name that
        /// GetFilePath picks for this value.
        /// </summary>
        private readonly FileType _fileType;
        /// <summary>
        /// These are the base folders: UserFolder and AddOnFolder map to them directly, and the
        /// other locations append a subfolder name.
        /// </summary>
        private readonly string _userPath;
        private readonly string _addonPath;

        private const string UseAdoNet = "USE_ADO.txt";
        private const string OverrideProcessMonitor = "OVERRIDE_PROCESS_MONITOR.txt";
        private const string DiApiConnectMethod = "DI_API_CONNECT_METHOD.txt";
        private const string EnableExtendedStartupLogging = "ENABLE_EXTENDED_STARTUP_LOGGING.txt";
        private const string EnableExtendedBusinessLogicLogging = "ENABLE_EXTENDED_BUSINESSLOGIC_LOGGING.txt";
        private const string DisableLazyDiApiConnection = "DISABLE_LAZY_DI_API_CONNECTION.txt";

        public FileOptionController(FileType fileType, string userPath, string addonPath)
        {
            _fileType = fileType;
            _userPath = userPath;
            _addonPath = addonPath;
        }

        /// <summary>
        /// Returns true as soon as one location has the file, so later locations are not checked;
        /// passing no locations, or finding no file, gives false. A FileType without a file name
        /// makes GetFilePath throw, and that exception is caught here and turned into a message and
        /// false.
        /// </summary>
        public bool IsFilePresent(params FileLocation[] locations)
        {
            try
            {
                foreach (var location in locations)
                {
                    var file = GetFilePath(location);

                    if (File.Exists(file))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show("Could not check file option present - Exception: " + e);
                return false;
            }
        }

        /// <summary>
        /// Missing files are skipped, but an exception at any location stops the search at once
        /// with null instead of moving on. The file variable starts empty so the message can still
        /// be built when GetFilePath itself threw.
        /// </summary>
        public string GetFileContentAsString(params FileLocation[] locations)
        {
            foreach (var location in locations)
            {
                var file = string.Empty;

                try
                {
                    file = GetFilePath(location);

                    if (!File.Exists(file))
                    {
                        continue;
                    }
                    return File.ReadAllText(file, Encoding.UTF8);
                }
                catch (Exception e)
                {
                    MessageBox.Show("Could not get file content from file: '" + file + "' - Exception: " + e);
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Only the first existing file counts: if it is empty or not a plain number, the result is
        /// null even when a later location holds a valid value.
        /// </summary>
        public int? GetFileContentAsInteger(params FileLocation[] locations)
        {
            var path = string.Empty;
            foreach (var location in locations)
            {
                try
                {
                    path = GetFilePath(location);

                    if (!File.Exists(path))
                    {
                        continue;
                    }

                    var fileContent = File.ReadAllText(path, Encoding.UTF8);

                    if (string.IsNullOrEmpty(fileContent))
                    {
                        return null;
                    }

                    // NumberStyles.None allows digits only, with no sign, whitespace or
                    // separators. "2" gives 2, but "2" followed by a newline, " 2" or "-1" give
                    // null.
                    if (Int32.TryParse(fileContent, NumberStyles.None, CultureInfo.InvariantCulture, out var result))
                    {
                        return result;
                    }

                    return null;
                }
                catch (Exception e)
                {
                    MessageBox.Show("Could not get file content from file: '" + path + "' - Exception: " + e);
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Overwrites any existing file at this one location, and null content becomes an empty
        /// file. An empty file is enough for options that are judged only by presence. A missing
        /// folder raises an exception to the caller.
        /// </summary>
        public void CreateFile(FileLocation location, string content = null)
        {
            if (content == null)
            {
                content = string.Empty;
            }

            var file = GetFilePath(location);

            using (var writer = new StreamWriter(file, false, Encoding.UTF8))
            {
                writer.Write(content);
            }
        }

        /// <summary>
        /// File.Delete does nothing when the file is absent but throws if the folder itself is
        /// missing; no exception is caught here.
        /// </summary>
        public void DeleteFile(FileLocation location)
        {
            File.Delete(GetFilePath(location));
        }

        public FileType GetFileType()
        {
            return _fileType;
        }

        /// <summary>
        /// Example: with user path C:\U, FileType.UseAdoNet and FileLocation.UserEventlogFolder,
        /// the result is C:\U\Eventlogs\USE_ADO.txt.
        /// </summary>
        private string GetFilePath(FileLocation location)
        {
            var locationFolder = GetLocationFolder(location);

            switch (_fileType)
            {
                case FileType.UseAdoNet:
                    {
                        return locationFolder + @"\" + UseAdoNet;
                    }
                case FileType.DiApiConnectMethod:
                    {
                        return locationFolder + @"\" + DiApiConnectMethod;
                    }
                case FileType.OverrideProcessMonitor:
                    {
                        return locationFolder + @"\" + OverrideProcessMonitor;
                    }
                case FileType.ExtendedLogStartup:
                    {
                        return locationFolder + @"\" + EnableExtendedStartupLogging;
                    }
                case FileType.ExtendedLogBusinessLogic:
                    {
                        return locationFolder + @"\" + EnableExtendedBusinessLogicLogging;
                    }
                case FileType.DisableLazyDiApiConnection:
                    {
                        return locationFolder + @"\" + DisableLazyDiApiConnection;
                    }
                // SuppressUnableToCast and CreateDmpOnRecordsetException have no file name, so
                // they end up here.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private string GetLocationFolder(FileLocation location)
        {
            switch (location)
            {
                case FileLocation.UserFolder:
                    {
                        return _userPath;
                    }
                case FileLocation.UserEventlogFolder:
                    {
                        return _userPath + Path.DirectorySeparatorChar + "Eventlogs";
                    }
                case FileLocation.UserCachedDataFolder:
                    {
                        return _userPath + Path.DirectorySeparatorChar + "CachedData";
                    }
                case FileLocation.AddonDocumentationFolder:
                    {
                        return _addonPath + Path.DirectorySeparatorChar + "DocumentationFolder";
                    }
                case FileLocation.AddonResourceFolder:
                    {
                        return _addonPath + Path.DirectorySeparatorChar + "ResourceFolder";
                    }
                case FileLocation.AddOnFolder:
                    {
                        return _addonPath;
                    }
                default:
                    throw new ArgumentOutOfRangeException(nameof(location));
            }
        }
    }

    /// <summary>
    /// Selects the option file; every member except the two caught by GetFilePath's default maps to
    /// a file name.
    /// </summary>
    public enum FileType
    {
        UseAdoNet,
        OverrideProcessMonitor,
        SuppressUnableToCast,
        DiApiConnectMethod,
        ExtendedLogStartup,
        ExtendedLogBusinessLogic,
        CreateDmpOnRecordsetException,
        DisableLazyDiApiConnection
    }

    /// <summary>
    /// UserFolder, UserEventlogFolder and UserCachedDataFolder resolve under the user path; the
    /// other three resolve under the addon path.
    /// </summary>
    public enum FileLocation
    {
        UserFolder,
        AddOnFolder,
        UserEventlogFolder,
        UserCachedDataFolder,
        AddonDocumentationFolder,
        AddonResourceFolder
    }
}
