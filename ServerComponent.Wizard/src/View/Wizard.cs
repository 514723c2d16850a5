/*
 * Runs a four-page setup wizard that configures a server subscription. The user imports a
 * subscription file, checks portal credentials, sets the database server connection, then enters
 * credentials for each company database before the subscription is saved and its database list is
 * sent to the portal. Each step is checked in WizardControl1SelectedPageChanging, which matches
 * the Tag of the page being entered and cancels the move on failure. The form's fields carry state
 * from page to page: _apiKey, the imported file, whether a saved configuration was found, and
 * whether the database list is already loaded. Every connection call reads the server type from
 * comboServerType through GetBoDataServerType, so the combo's item text is the single record of
 * that choice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Attachments;
using Common.Logging;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using CommonServiceLocator;
using SBO.DiApiErrorHelper;
using SBO.DiApiErrorHelper.Model;
using SBO.DiApiErrorHelper.View;
using ServerComponent.Shared;
using ServerComponent.Shared.Control;
using ServerComponent.Shared.Control.Tsql;
using ServerComponent.Shared.Model;
using ServerComponent.Wizard.Control;
using Convert = System.Convert;

namespace ServerComponent.Wizard.View
{
    public partial class Wizard : XtraForm
    {
        /// <summary>
        /// These strings must equal the FieldName values set on the grid columns in the designer,
        /// because rows are read and written by field name.
        /// </summary>
        const string ColumnUsername = "Username";
        const string ColumnPassword = "Password";
        const string ColumnDatabase = "Database";
        const string ColumnCompany = "Company";
        const string ColumnStatus = "Status";
        /// <summary>
        /// StatusOk is more than display text: WizardControl1FinishClick keeps only rows whose
        /// Status equals it.
        /// </summary>
        const string StatusOk = "OK";
        const string StatusNotConnected = "Not connected";
        /// <summary>
        /// These must match the combo item text exactly, because SetServerType selects items with
        /// FindStringExact and GetBoDataServerType switches on the selected text.
        /// </summary>
        const string Server2005 = "MSSQL 2005";
        const string Server2008 = "MSSQL 2008";
        const string Server2012 = "MSSQL 2012";
        const string Server2014 = "MSSQL 2014";
        const string Server2016 = "MSSQL 2016";
        const string Server2017 = "MSSQL 2017";
        const string Server2019 = "MSSQL 2019";
        const string Server2022 = "MSQQL 2022";
        const string ServerSqlAutoDetect = "MSSQL";
        const string ServerHana = "HANADB";
        const string Source = "CRMFO_SERVER_COMPONENT";

        /// <summary>
        /// Integer server-type codes, stored in the subscription as DatabaseType and passed to the
        /// DI connection calls. -1 is used locally to mean auto-detect and is never one of these
        /// codes.
        /// </summary>
        const int DbTypeMsSql2005 = 4;
        const int DbTypeMsSql2008 = 6;
        const int DbTypeMsSql2012 = 7;
        const int DbTypeMsSql2014 = 8;
        const int DbTypeHana = 9;
        const int DbTypeMsSql2016 = 10;
        const int DbTypeMsSql2017 = 11;
        const int DbTypeMsSql2019 = 15;
        const int DbTypeMsSql2022 = 17;

        /// <summary>
        /// _didLoadDatabases stops the company list from reloading each time the user re-enters the
        /// last page. _apiKey begins as the key passed to the constructor and is replaced when a
        /// new subscription file is imported.
        /// </summary>
        bool _didLoadDatabases;
        SubscriptionImport _subscriptionImportFile;
        string _apiKey;
        bool _existingConfiguration;

        /// <summary>
        /// The key may not belong to any saved subscription; WizardLoad checks this and picks the
        /// new or the edit flow.
        /// </summary>
        public Wizard(string existingApiKey)
        {
            InitializeComponent();
            _apiKey = existingApiKey;
        }

        void WizardLoad(object sender, EventArgs e)
        {
            try
            {
                Text += " (" + Common.Control.VersionController.VersionAsString + " - " + Manage.BitVersion + ") [Subscription: " + _apiKey + "]";
                // Fills the combo with the short list of auto-detect and HANA and selects
                // auto-detect, so GetBoDataServerType has a selection before anything reads it.
                SetServerType(-1);
                RbPasswordConnection.Checked = true;

                // _existingConfiguration must be set before NavigateToPage2, because the
                // page-changing handler reads it and would otherwise ask for a subscription file.
                if (SubscriptionController.DoesSubscriptionApiKeyExist(_apiKey))
                {
                    LoadExistingConfiguration();
                    _existingConfiguration = true;
                    NavigateToPage2();
                }
                else
                    LoadDefaultConfiguration();

                // The switch button shows only when a specific MSSQL version is selected, giving
                // the user a way back to the auto-detect list.
                int serverType = GetBoDataServerType();
                btnSqlSelect.Visible = serverType != -1 && serverType != DbTypeHana;
            }
            catch (Exception ex)
            {
                // Errors here include an unknown stored DatabaseType, which SetServerType rejects,
                // so a saved configuration can fail part-way through loading.
                string msg = "Error during Wizard Startup: " + ex;
                ServiceLocator.Current.GetInstance<ILogController>().LogMessage(msg);
                MessageBox.Show(msg);
            }
        }

        void LoadDefaultConfiguration()
        {
            // A detected server name is used when there is one; the type is changed only for HANA,
            // so every other result keeps auto-detect selected.
            var sapServerResult = new DiApiConnectionHelper.Control.DiApiServerNameController().GetMostLikelyDiApiServerInfo();
            if (sapServerResult != null)
            {
                tbServer.Text = sapServerResult.ServerName;
                if (sapServerResult.DbType == DiApiConnectionHelper.Model.DiApiServerInfoDbType.Hana)
                {
                    comboServerType.SelectedIndex = comboServerType.FindStringExact(ServerHana);
                }

            }
            else
            {
                tbServer.Text = Environment.MachineName;
            }
        }

        /// <summary>
        /// Called from the first page, so it leads to the portal login page. The move still passes
        /// through the page-changing handler.
        /// </summary>
        void NavigateToPage2()
        {
            wizardControl1.SetNextPage();
        }

        void LoadExistingConfiguration()
        {
            // Only called once the key is known to exist, so the lookup is expected to return a
            // subscription.
            Subscription subscription = SubscriptionController.GetSubscriptionFromApiKey(_apiKey);

            if (subscription.DatabaseTrustedSecurity)
            {
                RbIntegratedSecurity.Checked = true;
            }
            else
            {
                RbPasswordConnection.Checked = true;
            }
            tbServer.Text = subscription.DatabaseServer;
            tbUsername.Text = subscription.SaUsername;
            tbPassword.Text = subscription.SaPassword;
            //Check proxy settings
            CheckUseProxy.Checked = subscription.UseProxy;
            tbProxyAddress.Text = subscription.ProxyAddress;
            tbProxyPort.Value = subscription.ProxyPort;
            if (subscription.Username != null)
                tbLoginUsername.Text = subscription.Username;

            // Called last because it rebuilds the combo items. A specific MSSQL code brings up the
            // full version list, while -1 or HANA brings up the short list.
            SetServerType(subscription.DatabaseType);
        }

        /// <summary>
        /// e.Page is the page being entered, not the one being left. Entering Page2 therefore
        /// checks the subscription file from Page1, and entering Page3 checks the portal login from
        /// Page2.
        /// </summary>
        void WizardControl1SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            if (e.Page.Tag.ToString() == "Page1")
            {
                // With a saved configuration the import page cannot be reached again, because the
                // Back move to it is cancelled.
                if (_existingConfiguration)
                {
                    e.Cancel = true;
                }
            }
            else if (e.Page.Tag.ToString() == "Page2")
            {
                if (!_existingConfiguration)
                {
                    if (!ValidateSelectedSubscription())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            else if (e.Page.Tag.ToString() == "Page3")
            {
                if (!ValidateLoginDetails())
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (e.Page.Tag.ToString() == "Page4")
            {
                // Passing false hides the OK message box; a failed test still shows its own error
                // and stops the move.
                if (!TestConnection(false))
                {
                    e.Cancel = true;
                    return;
                }
                // The DI-API install check runs only while no subscription is saved yet. It may
                // close the whole form.
                if (SubscriptionController.GetSubscriptionCollection().Count == 0)
                    ValidateDiApiInstall();

                // Not cancellable: a load failure shows an error, but the user still reaches the
                // company page.
                GetSapDatabases();
            }
        }

        private void ValidateDiApiInstall()
        {
            var closeForm = false;
            // The wait form is closed before Close so the splash form is not left open after the
            // wizard exits.
            splashScreenManager1.ShowWaitForm();
            if (!DiController.IsDiApiInstalled())
            {
                MessageBox.Show("DI-API is not installed on this machine or it has incorrect platform. Please install the DI-API.");
                closeForm = true;
            }
            splashScreenManager1.CloseWaitForm();
            if (closeForm)
                Close();
        }

        bool ValidateLoginDetails()
        {
            try
            {
                // msg is an out argument, so it is set even when the login is rejected. An empty
                // message falls back to the generic password text.
                string msg;
                try
                {
                    splashScreenManager1.ShowWaitForm();
                    if (HttpLoginController.IsValidLogin(tbLoginUsername.Text, tbLoginPassword.Text, _apiKey, out msg))
                        return true;
                }
                finally
                {
                    // Closing the wait form in finally ensures no error message box opens while
                    // the splash form is still showing.
                    splashScreenManager1.CloseWaitForm();
                }
                MessageBox.Show(!string.IsNullOrEmpty(msg) ? msg : "Invalid password entered. Please retry.");
                return false;
            }
            catch (Exception ex)
            {
                ServiceLocator.Current.GetInstance<ILogController>().LogMessage("ValidateLoginDetails error: " + ex);
                MessageBox.Show("Could not login: " + ex.Message);
            }
            return false;
        }

        bool ValidateSelectedSubscription()
        {
            // Both an empty path and a path to a missing file are rejected before any import is
            // tried.
            if (string.IsNullOrEmpty(tbSubscriptionFile.Text) || !File.Exists(tbSubscriptionFile.Text))
            {
                MessageBox.Show("Please select a subscription file");
                return false;
            }

            SubscriptionImport subscriptionImport;
            try
            {
                subscriptionImport = SubscriptionImportController.ImportSubscription(tbSubscriptionFile.Text);
            }
            catch (Exception ex)
            {
                ServiceLocator.Current.GetInstance<ILogController>().LogMessage(ex.ToString());
                MessageBox.Show("Invalid subscription file selected. Please select a valid subscription file or re-download it.");
                return false;
            }

            // A null import result still returns true and leaves _apiKey and
            // _subscriptionImportFile as they were.
            if (subscriptionImport != null)
            {
                // A key that is already saved is refused, so importing the same file twice cannot
                // overwrite a saved subscription.
                if (SubscriptionController.DoesSubscriptionApiKeyExist(subscriptionImport.ApiKey))
                {
                    MessageBox.Show("This subscription already exist.");
                    return false;
                }
                tbLoginUsername.Text = subscriptionImport.Username;
                _subscriptionImportFile = subscriptionImport;
                // From here on every step uses the imported key, including the portal login check
                // on the next page.
                _apiKey = _subscriptionImportFile.ApiKey;
            }
            return true;
        }

        /// <summary>
        /// Returns the combo's code, except that MSSQL auto-detect asks the server for its version.
        /// For example, "MSSQL 2016" returns 10 with no query, "HANADB" returns 9, and auto-detect
        /// returns the detected version cast to int.
        /// </summary>
        int GetMsSqlType()
        {
            int type = GetBoDataServerType();
            var info = GetSapDatabaseInformation();
            if (info.FactoryType == FactoryType.MsSql && type == -1)
            {
                type = (int)ConnectionController.GetMsSqlDatabaseVersion(info).Version;
            }
            return type;
        }

        void GetSapDatabases()
        {
            splashScreenManager1.ShowWaitForm();
            ILogController log = ServiceLocator.Current.GetInstance<ILogController>();
            try
            {
                // Does nothing once a list has been loaded; BtnReloadDatabasesClick clears the
                // flag to force a reload.
                if (!_didLoadDatabases)
                {
                    log.LogMessage("Going to load SAP databases");
                    List<SapDatabase> dbs = SapDatabaseController.GetSapDatabases(GetSapDatabaseInformation(), GetMsSqlType());
                    log.LogMessage($"Found {dbs.Count} databases");
                    // For a saved subscription, a stored database with the same name fills in the
                    // row's credentials. The row is marked OK only when a test connection with
                    // them succeeds; a failure or exception leaves the status unchanged.
                    if (SubscriptionController.DoesSubscriptionApiKeyExist(_apiKey))
                    {
                        Subscription sub = SubscriptionController.GetSubscriptionFromApiKey(_apiKey);
                        foreach (SapDatabase sapDatabase in dbs)
                        {
                            var savedDatabase = sub.SapDatabases.FirstOrDefault(x => x.Database == sapDatabase.Database);
                            if (!string.IsNullOrEmpty(savedDatabase?.Username) && !string.IsNullOrEmpty(savedDatabase.Password))
                            {
                                sapDatabase.Username = savedDatabase.Username;
                                sapDatabase.Password = savedDatabase.Password;
                                try
                                {
                                    // GetSapDatabaseInformation and GetMsSqlType are called again
                                    // for every database, so with auto-detect each row queries the
                                    // server version once more.
                                    bool conOk = DiController.TestConnection(GetSapDatabaseInformation(), GetMsSqlType(),
                                        sapDatabase.Database,
                                        sapDatabase.Username, sapDatabase.Password);
                                    if (conOk)
                                    {
                                        sapDatabase.Status = StatusOk;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    // The list placed here is what WizardControl1FinishClick later reads back as
                    // List<SapDatabase>.
                    gridControlCompanies.DataSource = dbs;
                    _didLoadDatabases = true;
                }
            }
            catch (Exception ex)
            {
                // Clearing the flag means the next time the user enters the page, the load is
                // tried again.
                _didLoadDatabases = false;
                log.LogMessage("Could not get SAP database list: " + ex);
                MessageBox.Show("Could not get SAP database list. Please verify that the license server is correct: " + ex.Message);
            }
            splashScreenManager1.CloseWaitForm();
        }

        void BtnTestConnectionClick(object sender, EventArgs e)
        {
            TestConnection();
        }

        bool TestConnection(bool showOkMessage = true)
        {
            // Reachability comes first; the version check below runs only once the server accepts
            // a connection.
            if (!TestDatabaseConnection())
                return false;


            var info = GetSapDatabaseInformation();
            if (info.FactoryType == FactoryType.MsSql)
            {
                // do Mssql detect
                try
                {
                    if (GetBoDataServerType() == -1)
                    {
                        //auto detect
                        ConnectionController.GetMsSqlDatabaseVersion(info);
                    }
                    else
                    {
                        var detectInfo = ConnectionController.GetMsSqlDatabaseVersion(info);
                        // When detection returns None, the user's choice is kept without a prompt.
                        if (detectInfo.Version != SapServerTypes.None)
                        {
                            if (GetBoDataServerType() != (int)detectInfo.Version)
                            {
                                // Example: the user picks "MSSQL 2014" (code 8) and the server
                                // reports a version with code 10. The prompt offers the switch,
                                // and Yes selects "MSSQL 2016". If the user answers No, the test
                                // still counts as passed with the version they chose.
                                var res = MessageBox.Show(string.Format(
                                    "Login details OK but selected MSSQL version was incorrect.{0}- [{1}] was defined in the wizard{0}- [{2}] was dectected on the server{0}{0}Do you wish to use [{3}] instead?",
                                    Environment.NewLine, comboServerType.Text, detectInfo.VersionDescription,
                                    detectInfo.VersionDescription), "Wrong MSSQL version detected", MessageBoxButtons.YesNo);
                                if (res == DialogResult.Yes)
                                {
                                    SetServerType((int)detectInfo.Version);
                                    // Retests with the corrected type; that test's outcome, and
                                    // its OK message, stand for this call.
                                    return TestConnection(showOkMessage);
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // This also catches SetServerType rejecting a detected code it does not list.
                    // Every failure ends with the full version list showing and "MSSQL 2005"
                    // selected, so the user has to pick a version by hand.
                    MessageBox.Show("Unable to auto-detect MS SQL version, please select it manually");
                    SetServerType(DbTypeMsSql2005, true);
                    return false;
                }
            }

            if (showOkMessage)
                MessageBox.Show("Database connection OK");
            return true;
        }

        bool TestDatabaseConnection()
        {
            // Checked before the wait form opens, so this early return has no splash form to
            // close.
            if (string.IsNullOrEmpty(tbServer.Text))
            { 
                MessageBox.Show("Please provide a server");
                return false;
            }
            splashScreenManager1.ShowWaitForm();
            string msg;
            try
            {
                Exception ex;
                DatabaseInformation info = GetSapDatabaseInformation();
                // msg is assigned only on this failure path. If CanConnectToDatabase throws, the
                // finally still closes the wait form and the exception reaches the caller.
                if (DatabaseFactoryController.GetFactory(info.FactoryType).ConnectionController.CanConnectToDatabase(info, out ex))
                {
                    return true;
                }
                msg = $"Could not connect to server: {ex.Message}";
                ServiceLocator.Current.GetInstance<ILogController>().LogMessage(ex.ToString());
            }
            finally
            {
                splashScreenManager1.CloseWaitForm();
            }
            MessageBox.Show(msg);
            return false;
        }

        DatabaseInformation GetSapDatabaseInformation()
        {
            // Built again on every call from the current field values, so edits on the setup page
            // apply right away. The username and password are passed even when Windows
            // authentication is selected.
            return new DatabaseInformation(tbUsername.Text, tbPassword.Text, tbServer.Text, RbIntegratedSecurity.Checked, GetFactoryType());
        }

        FactoryType GetFactoryType()
        {
            // Only "HANADB" gives SapHana; auto-detect and every MSSQL version give MsSql.
            return GetBoDataServerType() == DbTypeHana ? FactoryType.SapHana : FactoryType.MsSql;
        }

        int GetBoDataServerType()
        {
            // Needs a selected item. A selection index of -1 leaves SelectedItem null, and text
            // that matches no case throws the exception below.
            switch (comboServerType.SelectedItem.ToString())
            {
                case ServerSqlAutoDetect:
                    return -1;
                case Server2005:
                    return DbTypeMsSql2005;
                case Server2008:
                    return DbTypeMsSql2008;
                case Server2012:
                    return DbTypeMsSql2012;
                case Server2014:
                    return DbTypeMsSql2014;
                case Server2016:
                    return DbTypeMsSql2016;
                case Server2017:
                    return DbTypeMsSql2017;
                case Server2019:
                    return DbTypeMsSql2019;
                case Server2022:
                    return DbTypeMsSql2022;
                    case ServerHana:
                    return DbTypeHana;
            }
            throw new Exception("Unknown server type");
        }

        void SetServerType(int serverType, bool showSqlVersions = false)
        {
            // The items are rebuilt first so the string being searched for exists in the list.
            // Clearing the items also drops the old selection.
            AddServerTypeOptions(serverType, showSqlVersions);
            switch (serverType)
            {
                case -1:
                    // Setting SelectedIndex raises SelectedIndexChanged, which shows or hides the
                    // HANA port note.
                    comboServerType.SelectedIndex = comboServerType.FindStringExact(ServerSqlAutoDetect);
                    break;
                case DbTypeMsSql2005:
                    comboServerType.SelectedIndex = comboServerType.FindStringExact(Server2005);
                    break;
                case DbTypeMsSql2008:
                    comboServerType.SelectedIndex = comboServerType.FindStringExact(Server2008);
                    break;
                case DbTypeMsSql2012:
                    comboServerType.SelectedIndex = comboServerType.FindStringExact(Server2012);
                    break;
                case DbTypeMsSql2014:
                    comboServerType.SelectedIndex = comboServerType.FindStringExact(Server2014);
                    break;
                case DbTypeMsSql2016:
                    comboServerType.SelectedIndex = comboServerType.FindStringExact(Server2016);
                    break;
                case DbTypeMsSql2017:
                    comboServerType.SelectedIndex = comboServerType.FindStringExact(Server2017);
                    break;
                case DbTypeMsSql2019:
                    comboServerType.SelectedIndex = comboServerType.FindStringExact(Server2019);
                    break;
                case DbTypeMsSql2022:
                    comboServerType.SelectedIndex = comboServerType.FindStringExact(Server2022);
                    break;
                case DbTypeHana:
                    comboServerType.SelectedIndex = comboServerType.FindStringExact(ServerHana);
                    break;
                default:
                    // Any code not listed here, such as an unknown stored DatabaseType, throws.
                    throw new ArgumentOutOfRangeException("serverType");
            }
        }

        void AddServerTypeOptions(int serverType, bool showSqlVersions)
        {
            comboServerType.Items.Clear();
            // Example: SetServerType(-1) and SetServerType(9) both build the short list [MSSQL,
            // HANADB]. SetServerType(8), or a call with showSqlVersions true, builds the full
            // list.
            if (showSqlVersions || (serverType != -1 && serverType != DbTypeHana))
            {
                comboServerType.Items.AddRange(new object[] {
                Server2005,
                Server2008,
                Server2012,
                Server2014,
                Server2016,
                Server2017,
                Server2019,
                Server2022,
                ServerHana
            });
            }
            else
            {
                comboServerType.Items.AddRange(new object[] {
                ServerSqlAutoDetect,
                ServerHana
            });
            }
        }

        void WizardControl1CancelClick(object sender, CancelEventArgs e)
        {
            // Answering No leaves the wizard open at the current page.
            if (MessageBox.Show(@"Are you sure you want to exit the wizard? All changes will be lost.", @"Are you sure?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Close();
            }
        }

        void RbPasswordConnectionCheckedChanged(object sender, EventArgs e)
        {
            // Each radio handler acts only when its own button becomes checked. Checking one radio
            // unchecks the other, so exactly one of the two handlers applies its settings.
            if (RbPasswordConnection.Checked)
            {
                labelWarning1.Visible = false;
                labelWarning2.Visible = false;

                tbUsername.Enabled = true;
                tbPassword.Enabled = true;
                labelUsername.Enabled = true;
                labelPassword.Enabled = true;
            }
        }

        void RbIntegratedSecurityCheckedChanged(object sender, EventArgs e)
        {
            if (RbIntegratedSecurity.Checked)
            {
                labelWarning1.Visible = true;
                labelWarning2.Visible = true;

                tbUsername.Enabled = false;
                tbPassword.Enabled = false;
                labelUsername.Enabled = false;
                labelPassword.Enabled = false;
            }
        }

        void GridViewCompaniesCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Only credential edits trigger a test. The Status writes below go to another column,
            // so they do not start this handler again.
            if (e.Column.FieldName == ColumnUsername || e.Column.FieldName == ColumnPassword)
            {
                string password = gridViewCompanies.GetRowCellValue(e.RowHandle, ColumnPassword).ToString();
                string username = gridViewCompanies.GetRowCellValue(e.RowHandle, ColumnUsername).ToString();
                string databaseName = gridViewCompanies.GetRowCellValue(e.RowHandle, ColumnDatabase).ToString();
                string companyName = gridViewCompanies.GetRowCellValue(e.RowHandle, ColumnCompany).ToString();

                // If either credential is empty the row is marked not connected without a test,
                // which keeps it out of the saved list.
                if (!string.IsNullOrEmpty(password) && !string.IsNullOrEmpty(username))
                {
                    splashScreenManager1.ShowWaitForm();
                    // The version query runs inside the try, so its failure closes the wait form.
                    var type = 0;

                    DatabaseInformation info = null;
                    try
                    {
                        type = GetMsSqlType();
                        info = GetSapDatabaseInformation();
                        bool success = DiController.TestConnection(info, type, databaseName, username, password);
                        if (success)
                        {
                            gridViewCompanies.SetRowCellValue(e.RowHandle, gridViewCompanies.Columns[ColumnStatus], StatusOk);
                        }
                        else
                        {
                            gridViewCompanies.SetRowCellValue(e.RowHandle, gridViewCompanies.Columns[ColumnStatus], StatusNotConnected);
                        }
                        splashScreenManager1.CloseWaitForm();
                    }
                    catch (DiApiErrorException ex)
                    {
                        // info is still null when GetMsSqlType threw before it was built; the else
                        // branch then opens the error form with blank connection details.
                        splashScreenManager1.CloseWaitForm();
                        gridViewCompanies.SetRowCellValue(e.RowHandle, gridViewCompanies.Columns[ColumnStatus], StatusNotConnected);
                        string message = "Could not connect to the company: " + companyName + " | Error from SAP: " + ex.Message;
                        ServiceLocator.Current.GetInstance<ILogController>().LogMessage(message);

                        var connType = ServerSqlAutoDetect;
                        // type comes from GetMsSqlType, so 9 means the combo shows HANA. Every
                        // other value, including 0 left by an early failure, is labelled MSSQL.
                        if (type == DbTypeHana)
                            connType = "HANA";

                        if (info != null)
                        {
                            var view = new ShowDiApiErrorDetailsForm(ex, Source, databaseName, "Company: " + companyName + " (" + databaseName + " - " + connType + ")", 
                                info.ServerUrl, connType, info.Username, username);
                            view.ShowDialog();
                        }
                        else
                        {
                            var view = new ShowDiApiErrorDetailsForm(ex, Source, databaseName, "Company: " + companyName + " (" + databaseName + " - " + connType + ")",
                                "", "", "", "");
                            view.ShowDialog();
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        splashScreenManager1.CloseWaitForm();
                        gridViewCompanies.SetRowCellValue(e.RowHandle, gridViewCompanies.Columns[ColumnStatus], StatusNotConnected);
                        string message = "Could not connect to the company: " + companyName + " | Error from SAP: " + ex.Message;
                        // This message gets a hint added about the license server and HANA ports.
                        if (message.Contains("Unable to initialize OBServerDLL.dll"))
                        {
                            message += ". Please make sure that the license server and port is correct. Note: HANA Database server port is normally:  30015. HANA license server port is normally: 40000";
                        }

                        ServiceLocator.Current.GetInstance<ILogController>().LogMessage(message);
                        MessageBox.Show(message);
                    }
                }
                else
                {
                    gridViewCompanies.SetRowCellValue(e.RowHandle, gridViewCompanies.Columns[ColumnStatus], StatusNotConnected);
                }
            }
        }

        void WizardControl1FinishClick(object sender, CancelEventArgs e)
        {
            splashScreenManager1.ShowWaitForm();
            /////* Save Configuration */
            var selectedDatabases = new List<SapDatabaseModel>();
            var dataSource = gridViewCompanies.DataSource as List<SapDatabase>;
            if (dataSource != null)
                foreach (SapDatabase model in dataSource)
                {
                    // Only rows whose last test set Status to OK are saved, so rows with untested
                    // or failed credentials are left out.
                    if (model.Status == StatusOk)
                    {
                        selectedDatabases.Add(new SapDatabaseModel(model.Database, model.Company, model.Username, model.Password));
                    }
                }

            if (selectedDatabases.Count == 0)
            {
                var confirmResult = MessageBox.Show("No databases information have been defined to be included in CRM for Outlook. Normally you need at least one. Continue anyway?",
                    "No databases configured", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                // No is the default button. Choosing No cancels the finish and keeps the wizard
                // open.
                if (confirmResult == DialogResult.No)
                {
                    splashScreenManager1.CloseWaitForm();
                    e.Cancel = true;
                    return;
                }
            }

            /////* Add Attachment provider */
            IAttachmentProvider attachmentProvider = null;

            string name;
            string server;
            string product;
            // A saved subscription supplies its name, server, product and attachment provider. A
            // new one takes these from the imported file, which ValidateSelectedSubscription set
            // when the user entered the login page.
            if (SubscriptionController.DoesSubscriptionApiKeyExist(_apiKey))
            {
                Subscription subscriptionItem = SubscriptionController.GetSubscriptionFromApiKey(_apiKey);
                name = subscriptionItem.Name;
                server = subscriptionItem.Server;
                product = subscriptionItem.Product;
                attachmentProvider = subscriptionItem.AttachmentProvider;
            }
            else
            {
                name = _subscriptionImportFile.Name;
                server = _subscriptionImportFile.ServerUrl;
                product = _subscriptionImportFile.Product;
            }
            var type = GetFactoryType();
            Subscription subscription = new Subscription(_apiKey, tbLoginUsername.Text, name, product, server,
                tbServer.Text, tbUsername.Text, tbPassword.Text, GetBoDataServerType(), CheckUseProxy.Checked,
                tbProxyAddress.Text, Convert.ToInt32(tbProxyPort.Value), RbIntegratedSecurity.Checked, type,
                selectedDatabases, attachmentProvider);

            // Saved locally before the portal call, so a portal failure below does not undo the
            // local save.
            SubscriptionController.AddOrUpdateSubscriptionAndSave(_apiKey, subscription);

            //Update databases on the portal
            try
            {
                List<ApiDatabaseViewModel> dbs = new List<ApiDatabaseViewModel>();
                foreach (SapDatabaseModel selectedDatabase in selectedDatabases)
                {
                    dbs.Add(new ApiDatabaseViewModel(selectedDatabase.Database, selectedDatabase.Company));
                }
                // Only the names of the OK databases and their companies are sent to the portal,
                // together with the portal credentials from the login page; the call's out result
                // is ignored.
                ApiDatabaseController.UpdateDatabases(new ApiUpdateDatabaseViewModel(tbLoginUsername.Text, tbLoginPassword.Text, _apiKey, dbs), out _);
            }
            catch (Exception ex)
            {
                ServiceLocator.Current.GetInstance<ILogController>().LogMessage("Could not update cloud databases: " + ex);
                MessageBox.Show("Could not update cloud databases: " + ex.Message);
            }
            splashScreenManager1.CloseWaitForm();
            MessageBox.Show("Subscription updated");
            if (MessageBox.Show("Do you want to restart the service now?", "Service restart", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Runs only after the user confirms the restart; the form then closes either way.
                PipeController.ReloadServerSettings();
            }

            Close();
        }

        void BtnTestProxyClick(object sender, EventArgs e)
        {
            // The port comes from the NumericUpDown as a decimal and is converted to int before
            // the proxy is built.
            var testResult = Proxy.TestProxy(Proxy.GetWebProxy(tbProxyAddress.Text,
                Convert.ToInt32(tbProxyPort.Value)));
            if (testResult)
            {
                MessageBox.Show("Proxy OK");
            }
            else
            {
                MessageBox.Show("Proxy error, could not get find google using the supplied information");
            }

        }

        void BtnSelectSubscriptionClick(object sender, EventArgs e)
        {
            // Only .sub files are offered. If the dialog is cancelled, the text box keeps its
            // earlier path.
            OpenFileDialog fileDialog = new OpenFileDialog
            {
                Filter = @"(*.sub)|*.sub"
            };

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                tbSubscriptionFile.Text = fileDialog.FileName;
            }
            fileDialog.Dispose();
        }

        void BtnReloadDatabasesClick(object sender, EventArgs e)
        {
            // Clearing the flag makes GetSapDatabases query the server again and replace the
            // grid's list, which drops any credentials typed since the last load.
            _didLoadDatabases = false;
            GetSapDatabases();
        }

        private void comboServerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every selection change, including those made by SetServerType, so the note
            // follows the current type.
            LabelNoteHana.Visible = GetFactoryType() == FactoryType.SapHana;
        }

        private void linkLabelPortal_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the portal address in the shell's default handler.
            System.Diagnostics.Process.Start("https://portal.vendor.example");
        }

        private void linkLabelforgotPortalPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://portal.vendor.example/Account/ForgotPassword");
        }

        private void buttonHelpServer_Click(object sender, EventArgs e)
        {
            // Shows the same resource text as the button's tooltip, for users who click instead of
            // hovering.
            MessageBox.Show(toolTipHelp.GetToolTip(buttonHelpServer));
        }

        private void buttonSetupAttachments_Click(object sender, EventArgs e)
        {
            // The attachments setup needs a saved subscription, so a new subscription must be
            // finished first.
            if (SubscriptionController.DoesSubscriptionApiKeyExist(_apiKey))
            {
                AttachmentsWizard attachmentsWizard = new AttachmentsWizard(SubscriptionController.GetSubscriptionFromApiKey(_apiKey).ApiKey);
                attachmentsWizard.ShowDialog();
            }
            else
            {
                MessageBox.Show("No suitable subscription found!");
            }
        }

        private void wizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            // Sends focus to the first empty login field; when the username is already filled,
            // from the saved or imported subscription, focus goes to the password.
            if (e.Page.Tag.ToString() == "Page2")
            {
                if (string.IsNullOrEmpty(tbLoginUsername.Text))
                    tbLoginUsername.Focus();
                else
                    tbLoginPassword.Focus();
            }
        }

        private void btnSqlSelect_Click(object sender, EventArgs e)
        {
            // Rebuilds the short list and selects auto-detect. The button itself stays visible,
            // since its visibility is set only in WizardLoad.
            SetServerType(-1);
        }
    }
}
