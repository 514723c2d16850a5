namespace Attachments
{
    /// <summary>
    /// Where a subscription's attachments are kept; set up by the attachments wizard.
    /// </summary>
    public interface IAttachmentProvider
    {
    }

    /// <summary>
    /// Keeps attachments in a folder.
    /// </summary>
    public class FolderAttachmentProvider : IAttachmentProvider
    {
        public FolderAttachmentProvider(string folder)
        {
            Folder = folder;
        }

        public string Folder { get; }
    }
}
