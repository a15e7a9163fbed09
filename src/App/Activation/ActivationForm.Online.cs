/*
 * Runs online activation from the form. A save click first probes the server, then builds a
 * request from the entered name, session data, a counter and the machine name, and passes the
 * reply to HandleServerResponse. That method splits the reply on '|' and uses its first field to
 * pick a status branch: the branch updates the message box and buttons, may retry through a second
 * request, or calls ValidateAndSave. ValidateAndSave checks the returned value against
 * GetNextCount and stores it in CurrentSettings before writing the profile. LoadTexts fills the
 * message fields the handlers display.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using ResourceLookup;
using App.Support;
namespace App.Activation {
	internal partial class ActivationForm : XtraForm {
		/// <summary>
		/// Builds a machine key from the first four characters of the processor id and of the
		/// volume serial. Both values need at least four characters, because Substring throws
		/// ArgumentOutOfRangeException on a shorter volume serial.
		/// </summary>
		string NormalizeKey() {
			string processorId = (string)GetProcessorId();
			string volumeSerial = (string)GetVolumeSerialNumber(null);
			// Any of the first four characters that fails its check is swapped for its own index
			// digit. Replace swaps every occurrence of that character in the string, not only the
			// one at this position.
			for (int index = 0; index < 4; index++) {
				if (!IsValueSet(SliceText(processorId, index, 1))) {
					processorId = processorId.Replace((string)SliceText(processorId, index, 1), index.ToString());
				}
				if (!IsNumeric(volumeSerial.Substring(index, 1))) {
					volumeSerial = (string)ReplaceText(volumeSerial, SliceText(volumeSerial, index, 1), index.ToString());
				}
			}
			// The key comes from the four cleaned characters of each value, placed into a format
			// string.
			return string.Format(StringTable.GetString(93550), SliceText(processorId, 0, 4), SliceText(volumeSerial, 0, 4));
		}
		void OnSaveClicked(object sender, EventArgs e) {
			// A settings path has to be chosen first, because its index is saved once the server
			// accepts the request.
			if (SettingsPathCombo.SelectedIndex == -1) {
				XtraMessageBox.Show((string)LoadObject(StringTable.GetString(93568)));
				return;
			}
			SetControlText(UserNameBox, "");
			string url = StringTable.GetString(93650);
			MessageMemo.Text = StringTable.GetString(93696);
			string response = DownloadFromUrl(url);
			// This branch is taken when the search result is 0 or less, that is, when the text is
			// not found (-1) or is found at the very start.
			if (1 + FindTextIndex(response, StringTable.GetString(93784), 0) <= 1) {
				SetControlText(MessageMemo, DefaultMessage);
				SetControlEnabled(CancelButton, false);
				return;
			}
			SetControlText(MessageMemo, StringTable.GetString(93794));
			RefreshControl(MessageMemo);
			// The same counter is sent to the server here and is compared against the returned
			// value in IsValidExpiry.
			int count = GetNextCount();
			// The session index is filled in only when it is still 0. The stored option maps 0 to
			// one day, 1 to two days, 2 to three days and 3 to seven days, all in seconds. Option
			// 4 maps to int.MaxValue, which IsValidExpiry accepts without a limit. Any other value
			// falls back to three days.
			if (ReadSessionIndex(CurrentSettings) == 0) {
				string option = (string)LoadProjectSetting(AldaVio.SettingsPaths.Application, StringTable.GetString(93826), StringTable.GetString(93854));
				int seconds;
				switch (ParseInteger(option)) {
					case 0:
						seconds = 86400;
						break;
					case 1:
						seconds = 172800;
						break;
					case 2:
						seconds = 259200;
						break;
					case 3:
						seconds = 604800;
						break;
					case 4:
						seconds = int.MaxValue;
						break;
					default:
						seconds = 259200;
						break;
				}
				WriteSessionIndex(CurrentSettings, seconds);
			}
			// These five values fill the request template in order: name, session path, session
			// index, counter and machine name.
			object[] values = new object[5];
			values[0] = GetControlText(NameEdit);
			values[1] = ReadSessionPath(CurrentSettings);
			values[2] = ReadSessionIndex(CurrentSettings);
			values[3] = count.ToString();
			values[4] = GetMachineName();
			url = (string)FormatTextArray(StringTable.GetString(93860), values);
			response = DownloadFromUrl(url);
			// An empty reply leaves the form ready for another attempt and skips all parsing of
			// the reply.
			if (IsEmptyText(response)) {
				okButton.Enabled = true;
				SetControlVisible(okButton, false);
				SetControlText(okButton, StringTable.GetString(94340));
				SetControlText(MessageMemo, DefaultMessage);
				return;
			}
			if (IsTextDifferent(response, StringTable.GetString(94084))) {
				HandleServerResponse(response, 0);
				SaveProjectSetting(AldaVio.SettingsPaths.Configuration, StringTable.GetString(94120), SettingsPathCombo.SelectedIndex.ToString());
			} else if (IsTextDifferent(response, StringTable.GetString(94148))) {
				SetControlEnabled(okButton, true);
				SetControlVisible(okButton, false);
				SetControlText(okButton, StringTable.GetString(94184));
				SetControlText(MessageMemo, StringTable.GetString(94216));
			}
		}
		/// <summary>
		/// parts[0] is the status and parts[1] is its payload. A reply without '|' makes the
		/// branches that read parts[1] throw IndexOutOfRangeException.
		/// </summary>
		void HandleServerResponse(string response, int attempt) {
			string[] parts = (string[])SplitText(response, new char[] { '|' });
			if (IsTextEqual(parts[0], StringTable.GetString(94372))) {
				// The payload is split on ':' and its non-empty items are joined one per line for
				// the message.
				string[] items = (string[])SplitText(parts[1], new char[] { ':' });
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				for (int index = 0; index < items.Length; index++) {
					string item = items[index];
					if (!IsEmptyText(item)) {
						AppendTextLine(builder, item);
					}
				}
				SetControlText(MessageMemo, FormatText(StubHelpers.Echo(StringTable.GetString(94422)), builder.ToString()));
			} else if (IsTextEqual(parts[0], StringTable.GetString(94890))) {
				MessageMemo.Text = DefaultMessage;
			} else if (parts[0] == StringTable.GetString(94926)) {
				SetControlText(MessageMemo, parts[1]);
			} else if (IsTextEqual(parts[0], StringTable.GetString(94960))) {
				SetControlText(MessageMemo, parts[1]);
			} else if (IsTextEqual(parts[0], StringTable.GetString(95000))) {
				SetControlText(MessageMemo, StringTable.GetString(95050));
			} else if (parts[0] == StringTable.GetString(95152)) {
				// With a session total of exactly 1, activation is turned off and both buttons are
				// hidden. In every other case the user may resend with the name and value fields,
				// and that reply is handled by a recursive call.
				if (ReadSessionTotal(CurrentSettings) == 1) {
					XtraMessageBox.Show(StringTable.GetString(95206));
					MessageMemo.Text = StringTable.GetString(95400);
					isActivated = false;
					ResetButton.Visible = false;
					SetControlVisible(CancelButton, false);
				} else {
					SetControlText(MessageMemo, ErrorMessage);
					if (XtraMessageBox.Show(StringTable.GetString(95630), StringTable.GetString(95874), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						SetControlText(MessageMemo, StringTable.GetString(95902));
						string url = (string)FormatTextThree(StringTable.GetString(96014), GetControlText(NameEdit), GetControlText(ValueEdit));
						string reply = DownloadFromUrl(url);
						HandleServerResponse(reply, 0);
					}
				}
			} else if (IsTextEqual(parts[0], StringTable.GetString(96150))) {
				SetControlText(MessageMemo, StringTable.GetString(96214));
				XtraMessageBox.Show((string)GetControlText(MessageMemo));
				// The payload goes into UserNameBox before ValidateAndSave, because that method
				// parses the box as the expiry.
				UserNameBox.Text = parts[1];
				SetControlEnabled(okButton, true);
				okButton.Text = StringTable.GetString(96286);
				SetControlEnabled(CancelButton, false);
				ValidateAndSave();
			} else if (IsTextEqual(parts[0], StringTable.GetString(96330))) {
				SetControlText(UserNameBox, parts[1]);
				SetControlText(MessageMemo, StringTable.GetString(96394));
				SetControlEnabled(okButton, true);
				SetControlEnabled(CancelButton, false);
				ValidateAndSave();
			} else if (IsTextEqual(parts[0], StringTable.GetString(96466))) {
				SetControlText(MessageMemo, WarningMessage);
				XtraMessageBox.Show(StringTable.GetString(96520));
			} else if (parts[0] == StringTable.GetString(96766)) {
				SetControlText(MessageMemo, StringTable.GetString(96816));
			} else if (IsTextEqual(parts[0], StringTable.GetString(96942))) {
				SetControlText(MessageMemo, ConcatText(StringTable.GetString(96976), CurrentSettings.ToString()));
			} else if (parts[0] == StringTable.GetString(97088)) {
				SetControlText(UserNameBox, parts[1]);
				// The failure message is shown only when the payload does not pass IsValidExpiry.
				if (!ValidateAndSave()) {
					SetControlText(MessageMemo, FormatText(StringTable.GetString(97130), CurrentSettings.ToString()));
				}
			} else if (IsTextEqual(parts[0], StringTable.GetString(97268)) || IsTextEqual(parts[0], StringTable.GetString(97302))) {
				SetControlText(MessageMemo, StringTable.GetString(97344));
			} else if (IsTextEqual(parts[0], StringTable.GetString(97468))) {
				MessageMemo.Text = (string)ConcatText(StringTable.GetString(97500), parts[1]);
			} else if (IsTextEqual(parts[0], StringTable.GetString(97528))) {
				// This branch clears the session index and stamps the modification time before
				// writing the profile. The next save click therefore picks the duration option
				// again.
				MessageMemo.Text = (string)FormatText(LoadObject(StringTable.GetString(97574)), GetProductName());
				WriteSessionIndex(CurrentSettings, 0);
				CurrentSettings.SetModified(GetUtcNow());
				WriteProfile(CurrentSettings);
				isActivated = false;
			} else {
				SetControlText(MessageMemo, StringTable.GetString(97932));
			}
		}
		bool ValidateAndSave() {
			// Nothing is stored unless the box holds an integer that passes IsValidExpiry.
			if (!IsValidExpiry((string)GetControlText(UserNameBox))) {
				return false;
			}
			MessageMemo.Text = DatabasePath;
			isActivated = true;
			WriteSessionLabel(CurrentSettings, GetControlText(NameEdit));
			WriteSessionName(CurrentSettings, GetControlText(UserNameBox));
			// The same box text becomes the rank. It has already parsed as an integer at this
			// point.
			CurrentSettings.SetRank(ParseInteger(UserNameBox.Text));
			WriteSessionTime(CurrentSettings, GetUtcNow());
			WriteProfile(CurrentSettings);
			SetControlText(MessageMemo, DatabasePath);
			SetControlEnabled(CancelButton, false);
			SetControlEnabled(ResetButton, false);
			okButton.Enabled = false;
			SetControlText(ActionButton, StringTable.GetString(98084));
			return true;
		}
		/// <summary>
		/// The value is accepted only when it is greater than now. int.MaxValue is always accepted.
		/// Any other value must lie at most 604800 seconds past now. For example, with now = 1000,
		/// 605800 passes and 605801 fails.
		/// </summary>
		bool IsValidExpiry(string value) {
			int expiry;
			if (!int.TryParse(value, out expiry)) {
				return false;
			}
			int now = GetNextCount();
			if (expiry <= now) {
				return false;
			}
			if (expiry == int.MaxValue) {
				return true;
			}
			return expiry <= now + 604800;
		}
		static int GetUnixTimestamp() {
			// Seconds since 1970-01-01 are truncated to an int by the cast.
			System.TimeSpan elapsed = GetTimeDifference(GetUtcNow(), new System.DateTime(1970, 1, 1, 0, 0, 0));
			return (int)elapsed.TotalSeconds;
		}
		/// <summary>
		/// This is the inverse of GetUnixTimestamp. The resulting DateTime has Kind Unspecified.
		/// </summary>
		static System.DateTime FromUnixTimestamp(int seconds) {
			System.DateTime epoch = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
			return epoch.AddSeconds((double)seconds);
		}
		/// <summary>
		/// The handlers above read these fields, so this method needs to have run before they do.
		/// </summary>
		void LoadTexts() {
			DefaultMessage = (string)LoadObject(StringTable.GetString(98104));
			DefaultPath = StubHelpers.Echo(StringTable.GetString(98398));
			InfoMessage = (string)LoadObject(StringTable.GetString(98430));
			ErrorMessage = (string)LoadObject(StringTable.GetString(98458));
			WarningMessage = (string)LoadObject(StringTable.GetString(98688));
			DatabasePath = (string)LoadObject(StringTable.GetString(98970));
			ProductName = (string)LoadObject(StringTable.GetString(99036));
			ProductVersion = (string)LoadObject(StringTable.GetString(99066));
		}
	}
}
