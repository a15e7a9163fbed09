/*
 * Drives the licence activation dialog: it loads a stored SessionRecord profile, fills the form,
 * and decides whether the product counts as activated. InitializeForm runs once to set up controls
 * and the activation mode from the profile. RefreshActivationStatus re-reads the profile, checks
 * equipment and the stored index, and may query a server through DownloadFromUrl before returning
 * 0 (activated) or 1. CheckLicenseStatus wraps that result with a five-day window measured from
 * the profile's creation time. CurrentSettings is the shared profile, and the isActivated,
 * isSaveRequested and isDirty flags carry state between these calls.
 */
namespace App.Activation
{
    using Records;
    using System;
    using System.Globalization;
    using System.Net;
    using AldaVio;

    internal partial class ActivationForm : DevExpress.XtraEditors.XtraForm
    {
        private void OnFormLoad(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies four record values into the boxes that DownloadFromUrl later reads as proxy
        /// settings: emailBox becomes the host, codeMaskBox the port, CodeBox and companyBox the
        /// credentials, and keepInfoCheck decides whether a proxy is used. A null record leaves the
        /// boxes untouched.
        /// </summary>
        private void PopulateFields(SessionRecord record)
        {
            if (record == null)
            {
                return;
            }
            SetControlText(emailBox, ReadSessionKey(record));
            SetControlText(companyBox, ReadSessionName(record));
            SetControlText(CodeBox, ReadSessionHost(record));
            SetControlText(codeMaskBox, ReadSessionToken(record));
            SetCheckBoxChecked(keepInfoCheck, IsSessionActive(record));
        }

        /// <summary>
        /// Returns true when the refresh reports 0. Otherwise it first stamps the profile's
        /// modified time with UTC now and saves it, so every failed check is recorded. It then
        /// returns false and sets isSaveRequested unless the stored session time is later than
        /// creation plus five days. With a profile created on day 0, a session time on day 3 gives
        /// false, and one on day 6 gives true.
        /// </summary>
        internal bool CheckLicenseStatus()
        {
            if (RefreshActivationStatus() == 0)
            {
                return true;
            }
            CurrentSettings.SetModified(GetUtcNow());
            WriteProfile(CurrentSettings);
            DateTime created = CurrentSettings.GetCreated();
            if (!IsLaterThan(ReadSessionTime(CurrentSettings), created.AddDays(5d)))
            {
                isSaveRequested = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns 0 when activation holds and 1 otherwise, changing the form's controls on the
        /// way. Its steps are: the table flag short-circuit, loading the profile, reset on empty
        /// data, the equipment check, an online query when the stored index is below the next
        /// count, a second query when the index is int.MaxValue, and finally the expiry check on
        /// UserNameBox.
        /// </summary>
        internal int RefreshActivationStatus()
        {
            if (ResourceLookup.StringTable.Ee(512))
            {
                return 0;
            }
            // A null read keeps the CurrentSettings already held, so a failed load does not
            // discard an earlier profile.
            SessionRecord record = ReadProfile();
            if (record != null)
            {
                CurrentSettings = record;
            }
            if (CurrentSettings == null)
            {
                return 1;
            }
            if (string.IsNullOrEmpty((string)ReadSessionPath(CurrentSettings)))
            {
                WriteSessionPath(CurrentSettings, NormalizeKey());
            }
            // Empty session data resets rank, name and session time and saves the profile before
            // returning 1. Whether the file layout item is hidden or only the OK caption changes
            // depends on isSaveRequested, which CheckLicenseStatus sets.
            if (IsEmptyText(ReadSessionData(CurrentSettings)))
            {
                CurrentSettings.SetRank(0);
                WriteSessionName(CurrentSettings, string.Empty);
                WriteSessionTime(CurrentSettings, GetLocalNow());
                WriteProfile(CurrentSettings);
                if (!isSaveRequested)
                {
                    fileLayoutItem.ContentVisible = false;
                }
                else
                {
                    SetControlText(okButton, ResourceLookup.StringTable.GetString(90848));
                }
                return 1;
            }
            SetControlText(NameEdit, ReadSessionData(CurrentSettings));
            if (!IsEmptyText(ReadSessionStamp(CurrentSettings)))
            {
                SetControlText(UserNameBox, ReadSessionStamp(CurrentSettings));
            }
            // A nonzero equipment result hides the reset, cancel and OK buttons and marks the form
            // initialised but not activated.
            if (ValidateEquipment(CurrentSettings) != 0)
            {
                SetControlText(MessageMemo, FormatText(LoadObject(ResourceLookup.StringTable.GetString(90880)), GetProductName()));
                SetControlVisible(ResetButton, false);
                SetControlVisible(CancelButton, false);
                SetControlVisible(okButton, false);
                isActivated = false;
                isInitialized = true;
                RefreshPageState(null, null);
                SetControlText(ActionButton, ResourceLookup.StringTable.GetString(91174));
                return 1;
            }
            int count = GetNextCount();
            string query;
            string response;
            if (ReadSessionIndex(CurrentSettings) < count)
            {
                SetControlText(UserNameBox, "");
                // Only a rank of zero or below rewrites the stored index. Setting values 0, 1, 2
                // and 3 map to one, two, three and seven days counted in seconds. Value 4 stores
                // int.MaxValue, which sends later calls into the second query branch. Any other
                // parse result falls back to the three-day value.
                if (CurrentSettings.GetRank() <= 0)
                {
                    string intervalSetting = (string)LoadProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(91510), ResourceLookup.StringTable.GetString(91538));
                    int interval;
                    switch (ParseInteger(intervalSetting))
                    {
                        case 0:
                            interval = 86400;
                            break;
                        case 1:
                            interval = 172800;
                            break;
                        case 2:
                            interval = 259200;
                            break;
                        case 3:
                            interval = 604800;
                            break;
                        case 4:
                            interval = int.MaxValue;
                            break;
                        default:
                            interval = 259200;
                            break;
                    }
                    WriteSessionIndex(CurrentSettings, interval);
                }
                count = GetNextCount();
                query = (string)FormatTextArray(ResourceLookup.StringTable.GetString(91544), new object[] { GetControlText(NameEdit), ReadSessionPath(CurrentSettings), ReadSessionIndex(CurrentSettings), count.ToString(), GetMachineName() });
                response = DownloadFromUrl(query);
                // An empty reply re-enables but hides the OK button and shows the default message.
                if (IsEmptyText(response))
                {
                    SetControlEnabled(okButton, true);
                    SetControlVisible(okButton, false);
                    SetControlText(okButton, ResourceLookup.StringTable.GetString(92188));
                    SetControlText(MessageMemo, DefaultMessage);
                    return 1;
                }
                // Every reply that differs from the first table string goes to
                // HandleServerResponse, and only isActivated set there makes this return 0.
                // Replies equal to it are then split by the second string. Replies equal to that
                // string may update the OK button and message, and all others show the OK button
                // with a fixed message. Each of these paths returns 1.
                if (IsTextDifferent(response, ResourceLookup.StringTable.GetString(91768)))
                {
                    HandleServerResponse(response, 0);
                    return isActivated ? 0 : 1;
                }
                if (!IsTextDifferent(response, ResourceLookup.StringTable.GetString(91804)))
                {
                    if (response == ResourceLookup.StringTable.GetString(91996))
                    {
                        okButton.Enabled = true;
                        SetControlVisible(okButton, false);
                        SetControlText(okButton, ResourceLookup.StringTable.GetString(92032));
                        SetControlText(MessageMemo, ResourceLookup.StringTable.GetString(92064));
                    }
                    return 1;
                }
                SetControlEnabled(okButton, true);
                SetControlVisible(okButton, true);
                SetControlText(okButton, ResourceLookup.StringTable.GetString(91840));
                MessageMemo.Text = ResourceLookup.StringTable.GetString(91872);
                return 1;
            }
            if (ReadSessionIndex(CurrentSettings) == int.MaxValue)
            {
                // The count here is whole seconds since the Unix epoch, taken from UTC now. The
                // query also uses the author value rather than the session path.
                TimeSpan elapsed = GetTimeDifference(GetUtcNow(), new DateTime(1970, 1, 1, 0, 0, 0));
                count = (int)elapsed.TotalSeconds;
                query = string.Format(ResourceLookup.StringTable.GetString(91186), new object[] { GetControlText(NameEdit), CurrentSettings.GetAuthor(), ReadSessionIndex(CurrentSettings), count.ToString(), GetMachineName() });
                response = DownloadFromUrl(query);
                // An empty reply only resets the OK button and message, then falls through to the
                // expiry check below. A reply that differs from the string is handed to
                // HandleServerResponse and returns 0 whatever isActivated becomes.
                if (IsEmptyText(response))
                {
                    SetControlEnabled(okButton, true);
                    SetControlVisible(okButton, true);
                    okButton.Text = (string)LoadObject(ResourceLookup.StringTable.GetString(91482));
                    SetControlText(MessageMemo, DefaultMessage);
                }
                else if (IsTextDifferent(response, ResourceLookup.StringTable.GetString(91410)))
                {
                    HandleServerResponse(response, 0);
                    return 0;
                }
                else if (IsTextEqual(response, ResourceLookup.StringTable.GetString(91446)))
                {
                    isActivated = true;
                    return 0;
                }
            }
            // This point is reached when the index is at or above the count and not int.MaxValue,
            // or when the second query's reply did not return early. A failed expiry check
            // refreshes the session time and saves the profile before returning 1.
            if (!IsValidExpiry((string)GetControlText(UserNameBox)))
            {
                WriteSessionTime(CurrentSettings, GetLocalNow());
                WriteProfile(CurrentSettings);
                return 1;
            }
            isActivated = true;
            return 0;
        }

        /// <summary>
        /// Runs only when table flag 516 holds, the opposite test to the refresh's flag 512. It
        /// fills the form from a freshly read profile, disables the proxy and action controls, then
        /// picks one of three activation modes. isDirty ends up true on both the early equipment
        /// exit and the normal path.
        /// </summary>
        private void InitializeForm(object sender, EventArgs e)
        {
            if (!ResourceLookup.StringTable.Ee(516))
            {
                return;
            }
            CurrentSettings = ReadProfile();
            PopulateFields(CurrentSettings);
            if (IsTextDifferent(ReadSessionData(CurrentSettings), ""))
            {
                SetControlText(NameEdit, ReadSessionData(CurrentSettings));
            }
            if (!IsEmptyText(ReadSessionStamp(CurrentSettings)))
            {
                SetControlText(UserNameBox, CurrentSettings.GetNote());
            }
            SetControlEnabled(ResetButton, false);
            SetControlEnabled(CancelButton, false);
            SetControlEnabled(activationGroupBox, false);
            SetControlEnabled(activationGroup, false);
            SetControlText(ValueEdit, NormalizeKey());
            LoadTexts();
            if (ValidateEquipment(CurrentSettings) != 0)
            {
                MessageMemo.Text = (string)FormatText(LoadObject(ResourceLookup.StringTable.GetString(92220)), System.Windows.Forms.Application.ProductName);
                ResetButton.Visible = false;
                SetControlVisible(CancelButton, false);
                okButton.Visible = false;
                isActivated = false;
                SetControlText(ActionButton, ResourceLookup.StringTable.GetString(92514));
                isDirty = true;
                return;
            }
            // The stored index is checked as text. A failing index selects ValidationCheck and
            // hides the file item. A passing index with session data selects HigherUpdate, marks
            // the form activated and hides the key and date items. Otherwise the form stays in
            // ValidationCheck with only a message.
            int index = ReadSessionIndex(CurrentSettings);
            if (!IsValidExpiry(index.ToString()))
            {
                SetControlText(MessageMemo, FormatText(LoadObject(ResourceLookup.StringTable.GetString(92908)), GetProductName()));
                activationMode = d.ActivationMode.ValidationCheck;
                fileLayoutItem.ContentVisible = false;
                SetControlText(ActionButton, ResourceLookup.StringTable.GetString(93140));
            }
            else if (!IsEmptyText(ReadSessionData(CurrentSettings)))
            {
                MessageMemo.Text = (string)FormatText(LoadObject(ResourceLookup.StringTable.GetString(92758)), GetProductName());
                SetControlText(okButton, FormatText(LoadObject(ResourceLookup.StringTable.GetString(92828)), GetProductName()));
                SetControlEnabled(okButton, true);
                fileLayoutItem.ContentVisible = true;
                SetControlVisible(okButton, true);
                SetControlVisible(CancelButton, false);
                dateLayoutItem.ContentVisible = false;
                keyItem.ContentVisible = false;
                keyItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
                dateLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
                activationLayoutGroup.Enabled = false;
                SetControlVisible(ResetButton, false);
                SetControlText(ActionButton, ResourceLookup.StringTable.GetString(92888));
                isActivated = true;
                activationMode = d.ActivationMode.HigherUpdate;
            }
            else
            {
                SetControlText(MessageMemo, FormatText(LoadObject(ResourceLookup.StringTable.GetString(92526)), GetProductName()));
                activationMode = d.ActivationMode.ValidationCheck;
            }
            // The list gets exactly five items, so indexes 0 to 4 are valid for the selection read
            // from the project setting.
            ClearCollection(SettingsPathCombo.Properties.Items);
            SettingsPathCombo.Properties.Items.Add(LoadObject(ResourceLookup.StringTable.GetString(93152)));
            SettingsPathCombo.Properties.Items.Add(LoadObject(ResourceLookup.StringTable.GetString(93172)));
            SettingsPathCombo.Properties.Items.Add(LoadObject(ResourceLookup.StringTable.GetString(93192)));
            SettingsPathCombo.Properties.Items.Add(LoadObject(ResourceLookup.StringTable.GetString(93212)));
            SettingsPathCombo.Properties.Items.Add(LoadObject(ResourceLookup.StringTable.GetString(93252)));
            string selection = (string)LoadProjectSetting(SettingsPaths.Application, ResourceLookup.StringTable.GetString(93266), ResourceLookup.StringTable.GetString(93294));
            SettingsPathCombo.SelectedIndex = ParseInteger(selection);
            bool agreed = true;
            bool defaultValue = true;
            // TryParse leaves the checkbox unchanged when the stored text is not a boolean. The
            // default text comes from true, so a missing setting checks the box.
            if (bool.TryParse(SettingsUtilities.GetProjectSetting((SettingsPaths)0, ResourceLookup.StringTable.GetString(93300), defaultValue.ToString()), out agreed))
            {
                agreeCheckEdit.Checked = agreed;
            }
            if (isRegistered)
            {
                OnSaveClicked2(null, null);
            }
            isDirty = true;
        }

        private string ComposeProductPath(string folder, string file)
        {
            string path = (string)FormatText(ResourceLookup.StringTable.GetString(93354), GetCommonDataFolder());
            return string.Empty;
        }

        private string GetCommonDataFolder()
        {
            return (string)FormatTextThree(ResourceLookup.StringTable.GetString(93378), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ResourceLookup.StringTable.GetString(93404));
        }

        private void DoNothing()
        {
        }

        /// <summary>
        /// Flips each control's enabled state separately. Because neither reads the other's state,
        /// two controls that start out of step stay out of step.
        /// </summary>
        private void ToggleProxyPanel(object sender, EventArgs e)
        {
            SetControlEnabled(activationGroupBox, !IsControlEnabled(activationGroupBox));
            SetControlEnabled(CancelButton, !IsControlEnabled(CancelButton));
        }

        /// <summary>
        /// value must be non-null because ToString is called on it. NumberStyles.Any with the
        /// invariant format accepts signs, thousands separators, currency symbols and exponents.
        /// </summary>
        private static bool IsNumeric(object value)
        {
            double num;
            return double.TryParse(value.ToString(), NumberStyles.Any, (IFormatProvider)GetInvariantNumberFormat(), out num);
        }

        /// <summary>
        /// Disables the reset and cancel buttons during the blocking download and re-enables them
        /// afterward. A proxy is attached only when keepInfoCheck is checked. Its port comes from
        /// the trimmed codeMaskBox text, and credentials are added only when CodeBox is not empty.
        /// </summary>
        private string DownloadFromUrl(string query)
        {
            string result = "";
            string response = "";
            SetControlText(MessageMemo, ResourceLookup.StringTable.GetString(93410));
            SetControlEnabled(ResetButton, false);
            SetControlEnabled(CancelButton, false);
            WebClient client = new WebClient();
            if (IsCheckBoxChecked(keepInfoCheck))
            {
                WebProxy webProxy = new WebProxy((string)GetControlText(emailBox), ParseInteger(TrimText(GetControlText(codeMaskBox))));
                if (IsTextDifferent(GetControlText(CodeBox), string.Empty))
                {
                    ICredentials credentials = new NetworkCredential((string)TrimText(GetControlText(CodeBox)), (string)TrimText(GetControlText(companyBox)));
                    SetProxyCredentials(webProxy, credentials);
                }
                SetClientProxy(client, webProxy);
            }
            // The query is appended straight onto the base address from the table.
            Uri address = new Uri((string)ConcatText(ResourceLookup.StringTable.GetString(93442), query));
            try
            {
                response = (string)DownloadText(client, address);
            }
            catch (WebException)
            {
                response = ResourceLookup.StringTable.GetString(93514);
            }
            DisposeComponent(client);
            result = response;
            SetControlEnabled(CancelButton, true);
            SetControlEnabled(ResetButton, true);
            return result;
        }
    }
}
