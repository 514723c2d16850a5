/*
 * Runs a desktop tool that lists add-on folders found under the user's roaming AppData, shows the
 * OS bitness, the 32- and 64-bit client versions and the selected add-on's version, and toggles
 * per-add-on options. An option is on when its marker file exists, either in the add-on's user
 * folder or in its install folder. Each option goes through FileOptionController, which is built
 * from the add-on's user folder path and the install location that SystemInformationController
 * returns. An empty install location hides every option control and shows the not-found label
 * instead. Clicks create or delete marker files and reveal the restart notice.
 */
using RendaTo.Control;
using RendaTo.Model;
using RendaTo.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RendaTo
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            string selectedAddon = string.Empty;

            // GetCommandLineArgs puts the executable path at index 0, so a length of 2 means
            // exactly one user argument, which is taken as the add-on id to preselect. With no
            // arguments or with several, nothing is preselected.
            var commandLine = Environment.GetCommandLineArgs();
            if (commandLine.Length == 2)
            {
                selectedAddon = commandLine[1];
            }

            GetValidValuesInstalledAddons(selectedAddon);
                       
            // Order matters here. The add-on combo must be bound before LoadFileOptions and
            // LoadAddonInfo, because both read its SelectedItem. The connection-method combo must
            // be filled before LoadFileOptions, because LoadFileOptionDiApiConnectionMethod walks
            // its Items.
            OverviewController overviewController = new OverviewController();
            comboBoxDiApiConnectMethod.DataSource = overviewController.GetValidValuesDiApiConnectionMethod();
            comboBoxDiApiConnectMethod.DisplayMember = "Name";

            comboBoxResetXml.DataSource = overviewController.GetValidValuesResetXml();
            comboBoxResetXml.DisplayMember = "Name";

            LoadFileOptions();
            LoadSapInformation();
            LoadAddonInfo();
            LoadSystemInformation();
        }

        private void LoadSystemInformation()
        {
            // Is64BitOperatingSystem reports the OS and not the process, so a 32-bit build running
            // on 64-bit Windows still shows 64.
            string is64Bit = Environment.Is64BitOperatingSystem ? "64" : "32";
            this.labelBitVersion.Text = is64Bit + "-bit Operating System";
        }

        /// <summary>
        /// With no selected add-on the label keeps whatever text it already had. A blank or
        /// whitespace version falls back to the bare "Version:" caption.
        /// </summary>
        private void LoadAddonInfo()
        {
            var item = (AvailableAddonsModel)comboBoxAddons.SelectedItem;
            if (item != null)
            {
                SystemInformationController sysInfoCont = new SystemInformationController();
                string version = sysInfoCont.GetAddonVersion(item.AddonId);

                this.labelAddonInfoVersion.Text = (!string.IsNullOrWhiteSpace(version)) ? $"Version: {version}" : "Version:";
            }
        }

        /// <summary>
        /// The first three options are read from the user folder and the last two from the add-on
        /// install folder. These locations must match the ones the click handlers use, or the shown
        /// state will differ from what a click changes.
        /// </summary>
        private void LoadFileOptions()
        {          
            var item = (AvailableAddonsModel)comboBoxAddons.SelectedItem;
            if (item != null)
            {
                SystemInformationController sysInfoCont = new SystemInformationController();
                string addonLocation = sysInfoCont.GetAddonLocation(item.AddonId);

                LoadFileOption(addonLocation, item, FileType.UseAdoNet, FileLocation.UserFolder, buttonUseAdoNet, panelUseAdoNet);
                LoadFileOption(addonLocation, item, FileType.ExtendedLogStartup, FileLocation.UserFolder, buttonExtendedStartupLogging, panelExtendedStartupLogging);
                LoadFileOption(addonLocation, item, FileType.ExtendedLogBusinessLogic, FileLocation.UserFolder, buttonExtendedBusinesslogicLogging, panelExtendedBusinesslogicLogging);
                LoadFileOption(addonLocation, item, FileType.OverrideProcessMonitor, FileLocation.AddOnFolder, buttonOverrideProcessMonitor, panelOverrideProcessMonitor);
                LoadFileOption(addonLocation, item, FileType.DisableLazyDiApiConnection, FileLocation.AddOnFolder, buttonDisableLazyDiApiConnect, panelDisableLazyDiApiConnect);
             
                LoadFileOptionDiApiConnectionMethod(item, addonLocation);

                ShowHideFileOptions(addonLocation);
            }
            else
            {
                ShowHideFileOptions(string.Empty);
            }
        }

        /// <summary>
        /// A whitespace-only location counts as not found. The restart notice is not touched here,
        /// so once it is shown it stays visible after switching add-ons.
        /// </summary>
        private void ShowHideFileOptions(string addonLocation)
        {
            var addonFound = !string.IsNullOrWhiteSpace(addonLocation);

            this.labelUserSpecificFileOptions.Visible = addonFound;
            this.labelAddonSpecificFileOptions.Visible = addonFound;
            this.buttonUseAdoNet.Visible = addonFound;
            this.labelUseAdoNet.Visible = addonFound;
            this.buttonExtendedStartupLogging.Visible = addonFound;
            this.labelExtendedStartupLogging.Visible = addonFound;
            this.buttonExtendedBusinesslogicLogging.Visible = addonFound;
            this.labelExtendedBusinesslogicLogging.Visible = addonFound;
            this.buttonOverrideProcessMonitor.Visible = addonFound;
            this.labelOverrideProcessMonitor.Visible = addonFound;
            this.buttonDisableLazyDiApiConnect.Visible = addonFound;
            this.labelDisableLazyDiApiConnect.Visible = addonFound;
            this.comboBoxDiApiConnectMethod.Visible = addonFound;
            this.labelDiApiConnectMethod.Visible = addonFound;
            this.panelConnectionMethod.Visible = addonFound;

            this.panelExtendedBusinesslogicLogging.Visible = addonFound;
            this.panelExtendedStartupLogging.Visible = addonFound;
            this.panelOverrideProcessMonitor.Visible = addonFound;
            this.panelUseAdoNet.Visible = addonFound;
            this.panelDisableLazyDiApiConnect.Visible = addonFound;

            this.labelAddonInstallationNotFound.Visible = !addonFound;
        }

        /// <summary>
        /// Precedence is user-folder file, then add-on-folder file, then Default. Each combo item
        /// pairs a method with a location, so an item is selected only when both its location and
        /// its integer value match the file where the number was found. ActiveSelection is cleared
        /// on every item so that the change handler later deletes only the files behind marked
        /// items.
        /// </summary>
        private void LoadFileOptionDiApiConnectionMethod(AvailableAddonsModel item, string addonLocation)
        {
            FileOptionController fileMethodController = new FileOptionController(FileType.DiApiConnectMethod, item.FolderPath, addonLocation);
            int? fileContent = fileMethodController.GetFileContentAsInteger(FileLocation.UserFolder);

            // Example: the user-folder file holds 2, so the item with Location UserFolder and
            // (int)Method == 2 is selected and marked, and the panel turns green. If the number
            // matches no item, every flag ends cleared and neither the selection nor the panel
            // image changes.
            if (fileContent != null)
            {
                foreach (DiApiConnectionMethodModel method in comboBoxDiApiConnectMethod.Items)
                {
                    method.ActiveSelection = false;
                    if (method.Location == FileLocation.UserFolder && fileContent == (int)method.Method)
                    {
                        comboBoxDiApiConnectMethod.SelectedItem = method;
                        method.ActiveSelection = true;
                        panelConnectionMethod.BackgroundImage = Resources.GreenCircle;
                    }
                }
            }
            else
            {
                fileContent = fileMethodController.GetFileContentAsInteger(FileLocation.AddOnFolder);
                if (fileContent != null)
                {
                    foreach (DiApiConnectionMethodModel method in comboBoxDiApiConnectMethod.Items)
                    {
                        method.ActiveSelection = false;
                        if (method.Location == FileLocation.AddOnFolder && fileContent == (int)method.Method)
                        {
                            comboBoxDiApiConnectMethod.SelectedItem = method;
                            method.ActiveSelection = true;
                            panelConnectionMethod.BackgroundImage = Resources.GreenCircle;
                        }
                    }
                }
                else
                {
                    foreach (DiApiConnectionMethodModel method in comboBoxDiApiConnectMethod.Items)
                    {
                        method.ActiveSelection = false;
                        if (method.Method == GetValueFromEnum.DiApiConnectMethod.Default)
                        {
                            comboBoxDiApiConnectMethod.SelectedItem = method;
                            method.ActiveSelection = true;
                            panelConnectionMethod.BackgroundImage = Resources.GreenCircle;
                        }
                    }

                    // With no file in either location, the Default item is marked and the panel
                    // ends grey, showing that no file sets the method.
                    panelConnectionMethod.BackgroundImage = Resources.GreyCircle;
                }
            }
        }

        /// <summary>
        /// The button text names the action a click will take: "Turn On" when the marker file is
        /// absent, "Turn Off" when it is present. An empty location leaves the button and panel
        /// untouched, and ShowHideFileOptions hides them in that case.
        /// </summary>
        private void LoadFileOption(string addonLocation, AvailableAddonsModel item, FileType fileType, FileLocation fileLocation, Button button, Panel panel)
        {
            if (!string.IsNullOrWhiteSpace(addonLocation))
            {
                FileOptionController fileController = new FileOptionController(fileType, item.FolderPath, addonLocation);

                if (!fileController.IsFilePresent(fileLocation))
                {
                    panel.BackgroundImage = Resources.GreyCircle;
                    button.Text = "Turn On";
                }
                else
                {
                    panel.BackgroundImage = Resources.GreenCircle;
                    button.Text = "Turn Off";
                }
            }
        }

        private void GetValidValuesInstalledAddons(string selectedAddon)
        {
            List<AvailableAddonsModel> listAddons = new List<AvailableAddonsModel>();

            // Add-ons are found as subfolders of the roaming AppData "Elderix IT" folder, and
            // only folders whose names start with "BOY_" count. If the root folder is missing, no
            // data source is bound and SelectedItem stays null.
            string addonFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Elderix IT";
            if (Directory.Exists(addonFolder))
            {
                string[] directories = Directory.GetDirectories(addonFolder);
                AddonController controller = new AddonController();
                foreach (string directory in directories)
                {
                    string folderName = new DirectoryInfo(directory).Name;
                    if (folderName.StartsWith("BOY_"))
                    {
                        // The raw folder name is kept alongside the full directory path, and the
                        // display name comes from AddonController.
                        listAddons.Add(new AvailableAddonsModel(controller.GetHumanAddonName(folderName), directory, folderName));
                    }
                }

                // Binding a non-empty list selects its first item, so a preselection below only
                // overrides that default. An empty list leaves SelectedItem null, and later loads
                // then hide the options.
                comboBoxAddons.DataSource = listAddons;
                comboBoxAddons.DisplayMember = "Name";

                if (!string.IsNullOrWhiteSpace(selectedAddon))
                {
                    // The match is an ordinal, case-sensitive string comparison. An unknown id
                    // keeps the first add-on selected.
                    AvailableAddonsModel selectedItem = listAddons.FirstOrDefault(x => x.AddonId == selectedAddon);
                    if (selectedItem != null)
                    {
                        comboBoxAddons.SelectedItem = selectedItem;
                    }
                }
            }
        }

        private void comboBoxAddons_SelectedValueChanged(object sender, EventArgs e)
        {
            var combo = (ComboBox)sender;
            // Setting DataSource or SelectedItem in code also raises this event. The focus check
            // limits the reload to changes the user makes in the combo, so the load path does not
            // run twice. System information is not reloaded because it does not depend on the
            // add-on.
            if (combo.Focused)
            {
                this.LoadFileOptions();
                this.LoadSapInformation();
                this.LoadAddonInfo();
            }
        }

        private void LoadSapInformation()
        {
            SystemInformationController sysCont = new SystemInformationController();
            SetSapVersion(sysCont.GetSapVersionX86(), this.checkBox32Bit, this.labelSap32Bit);
            SetSapVersion(sysCont.GetSapVersionX64(), this.checkBox64Bit, this.labelSap64Bit);
        }

        private void SetSapVersion(string sapVersion, CheckBox checkBoxVersion, Label labelVersion)
        {
            // Resetting first means a blank or whitespace version clears the previous add-on's
            // value instead of leaving it behind. The designer disables the containing table, so
            // these check boxes only display state.
            checkBoxVersion.Checked = false;
            labelVersion.Text = string.Empty;
            if (!string.IsNullOrWhiteSpace(sapVersion))
            {
                checkBoxVersion.Checked = true;
                labelVersion.Text = sapVersion;
            }
        }

        private void buttonUseAdoNet_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            UpdateFileOptionWithButtonClick(FileType.UseAdoNet, FileLocation.UserFolder, button, panelUseAdoNet);
        }

        private void buttonExtendedStartupLogging_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            UpdateFileOptionWithButtonClick(FileType.ExtendedLogStartup, FileLocation.UserFolder, button, panelExtendedStartupLogging);
        }

        private void buttonExtendedBusinesslogicLogging_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            UpdateFileOptionWithButtonClick(FileType.ExtendedLogBusinessLogic, FileLocation.UserFolder, button, panelExtendedBusinesslogicLogging);
        }

        private void buttonOverrideProcessMonitor_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            UpdateFileOptionWithButtonClick(FileType.OverrideProcessMonitor, FileLocation.AddOnFolder, button, panelOverrideProcessMonitor);
        }

        /// <summary>
        /// The toggle reads the file's presence on disk rather than the button text, so a click
        /// always flips the real state, even if the file was changed elsewhere. The install
        /// location is queried again on each click. A new marker file is created with null content,
        /// because only its existence is checked.
        /// </summary>
        private void UpdateFileOptionWithButtonClick(FileType fileType, FileLocation fileLocation, Button button, Panel panel)
        {
            AvailableAddonsModel item = (AvailableAddonsModel)comboBoxAddons.SelectedItem;            
            SystemInformationController sysInfoCont = new SystemInformationController();
            string addonLocation = sysInfoCont.GetAddonLocation(item.AddonId);

            if (!string.IsNullOrWhiteSpace(addonLocation))
            {
                FileOptionController fileController = new FileOptionController(fileType, item.FolderPath, addonLocation);
                if (fileController.IsFilePresent(fileLocation))
                {
                    fileController.DeleteFile(fileLocation);
                    panel.BackgroundImage = Resources.GreyCircle;
                    button.Text = "Turn On";
                }
                else
                {
                    fileController.CreateFile(fileLocation, null);
                    panel.BackgroundImage = Resources.GreenCircle;
                    button.Text = "Turn Off";
                }

                // The restart notice appears after either direction of the toggle.
                labelRestartAddon.Visible = true;
            }
        }

        private void comboBoxDiApiConnectMethod_SelectedValueChanged(object sender, EventArgs e)
        {
            var comboBox = (ComboBox)sender;
            if (comboBox.Focused)
            {
                DiApiConnectionMethodModel selectedMethod = (DiApiConnectionMethodModel)comboBox.SelectedItem;

                var item = (AvailableAddonsModel)comboBoxAddons.SelectedItem;
                SystemInformationController sysInfoCont = new SystemInformationController();
                string addonLocation = sysInfoCont.GetAddonLocation(item.AddonId);
                FileOptionController fileController = new FileOptionController(FileType.DiApiConnectMethod, item.FolderPath, addonLocation);

                DiApiConnectionMethodModel oldValue = null;
                // Every marked item's file is deleted, whether it was marked at load or by a
                // previous change. This clears the old setting before the new one is written.
                foreach (DiApiConnectionMethodModel method in comboBox.Items)
                {
                    if (method.ActiveSelection)
                    {
                        method.ActiveSelection = false;
                        oldValue = method;
                        fileController.DeleteFile(method.Location);
                    }
                }

                selectedMethod.ActiveSelection = true;
                // Default is stored as the absence of any file. Any other method writes its
                // underlying integer, which is the same value the load path compares with
                // (int)method.Method.
                if (selectedMethod.Method != GetValueFromEnum.DiApiConnectMethod.Default)
                {
                    fileController.CreateFile(selectedMethod.Location, Convert.ToInt32(selectedMethod.Method).ToString());
                    panelConnectionMethod.BackgroundImage = Resources.GreenCircle;
                }
                else
                {
                    panelConnectionMethod.BackgroundImage = Resources.GreyCircle;
                }

                // Example: the old mark was AddOnFolder with method 1 and the user picks
                // UserFolder with method 2. The add-on-folder file is deleted, a user-folder file
                // containing "2" is created, and the notice shows. Moving the same method between
                // locations moves the file without showing the notice.
                if (oldValue != null && oldValue.Method != selectedMethod.Method)
                {
                    labelRestartAddon.Visible = true;
                }
            }
        }

        private void buttonResetXml_Click(object sender, EventArgs e)
        {
            ResetXmlModel selectedMode = (ResetXmlModel)comboBoxResetXml.SelectedItem;

            AvailableAddonsModel item = (AvailableAddonsModel)comboBoxAddons.SelectedItem;

            OverviewController helper = new OverviewController();
            // The reset mode and the add-on are handed to OverviewController as they are. The form
            // is not refreshed afterwards.
            helper.ResetXml(selectedMode.Mode, item);
        }

        private void linkLabelHelpCenter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passing a URL to Process.Start hands it to the shell, which opens it in the default
            // browser. The next three handlers work the same way.
            Process.Start("https://help.vendor.example/hc/en-us");
        }

        private void linkLabelELearning_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.vendor.example/Link/ELearning");
        }

        private void linkLabelForum_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.vendor.example/Link/Forum");
        }

        private void linkLabelLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://license.vendor.example");
        }

        private void buttonAddonFolder_Click(object sender, EventArgs e)
        {
            var item = (AvailableAddonsModel)comboBoxAddons.SelectedItem;
            if (item != null)
            {
                SystemInformationController sysInfoCont = new SystemInformationController();
                string addonLocation = sysInfoCont.GetAddonLocation(item.AddonId);

                // Directory.Exists returns false for a null or empty path, so an unlocated
                // installation makes this click do nothing.
                if (Directory.Exists(addonLocation))
                {
                    Process.Start(addonLocation);
                }
            }
        }

        private void buttonAddonUserFolder_Click(object sender, EventArgs e)
        {
            var item = (AvailableAddonsModel)comboBoxAddons.SelectedItem;
            // The user folder is the directory found during the add-on scan, and the shell opens
            // it in the file explorer.
            if (item != null && Directory.Exists(item.FolderPath))
            {
                Process.Start(item.FolderPath);
            }
        }

        private void buttonInstallerLog_Click(object sender, EventArgs e)
        {
            string filePath = "C:\\ElderixInstallerLog.txt";
            // The fixed log file is opened with its associated program only if it exists.
            // Otherwise the click is silently ignored.
            if (File.Exists(filePath))
            {
                Process.Start(filePath);
            }
        }

        private void buttonDisableLazyDiApiConnect_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            UpdateFileOptionWithButtonClick(FileType.DisableLazyDiApiConnection, FileLocation.AddOnFolder, button, panelDisableLazyDiApiConnect);
        }
    }
}
