using System;
using System.Drawing;
using System.Windows.Forms;
using ServerComponent.Shared.Control;

namespace Attachments
{
    /// <summary>
    /// Sets up where a saved subscription keeps its attachments, and saves the subscription.
    /// </summary>
    public class AttachmentsWizard : Form
    {
        private readonly string _apiKey;
        private readonly TextBox _folder = new TextBox { Location = new Point(12, 32), Width = 360 };

        public AttachmentsWizard(string apiKey)
        {
            _apiKey = apiKey;
            Text = "Setup attachments";
            ClientSize = new Size(384, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            var save = new Button { Text = "Save", Location = new Point(216, 66) };
            var cancel = new Button { Text = "Cancel", Location = new Point(297, 66), DialogResult = DialogResult.Cancel };
            save.Click += (sender, e) => Save();
            Controls.AddRange(new System.Windows.Forms.Control[] { new Label { Text = "Folder for the attachments:", Location = new Point(12, 12), AutoSize = true }, _folder, save, cancel });
            AcceptButton = save;
            CancelButton = cancel;
            var subscription = SubscriptionController.GetSubscriptionFromApiKey(apiKey);
            _folder.Text = (subscription.AttachmentProvider as FolderAttachmentProvider)?.Folder ?? "";
        }

        public void Save()
        {
            if (string.IsNullOrWhiteSpace(_folder.Text))
            {
                MessageBox.Show("Please give a folder");
                return;
            }
            var subscription = SubscriptionController.GetSubscriptionFromApiKey(_apiKey);
            subscription.AttachmentProvider = new FolderAttachmentProvider(_folder.Text);
            SubscriptionController.AddOrUpdateSubscriptionAndSave(_apiKey, subscription);
            DialogResult = DialogResult.OK;
        }
    }
}
