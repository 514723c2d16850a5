/*
 * Holds one addon's display name, folder and identifier. The per-user XML reset clears CachedData
 * under FolderPath, while the all-users reset looks up the install folder by AddonId.
 */
using RendaTo.Control;

namespace RendaTo.Model
{
    public class AvailableAddonsModel
    {
        public AvailableAddonsModel(string name, string folderPath, string addonId)
        {
            Name = name;
            FolderPath = folderPath;
            AddonId = addonId;
        }
        public string Name { get; set; }
        public string AddonId { get; set; }
        public string FolderPath { get; set; }
    }
}
