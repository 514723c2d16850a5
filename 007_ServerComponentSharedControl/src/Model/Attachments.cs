namespace Attachments
{
    /// <summary>
    /// Where a subscription's attachments are kept; set up by the attachments wizard.
    /// </summary>
    public interface IAttachmentProvider
    {
    }
}
