/*
 * Wraps MessageBox calls that use resource texts. ShowNotice shows a warning with only an OK
 * button. The two questions show Yes and No buttons.
 */
using System;
using Domain.Service.ResoureFiles;
using System.Windows.Forms;

namespace ThermoLogger
{
    public static class ThermoLoggerStdDialogs
    {
        public static void ShowNotice(string message)
        {
            MessageBox.Show(
                message,
                ResxProfile.DIALOG_CAPTION_NOTICE,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Returns true only for Yes; choosing No returns false, so no deletion happens.
        /// </summary>
        public static Boolean AskConfirmDelete()
        {
            return MessageBox.Show(
                ResxProfile.DIALOG_CONFIRM_DELETE_PROFILE,
                ResxProfile.DIALOG_CAPTION_DELETE_PROFILE,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Returns true only for Yes; any other result means the changes are not saved.
        /// </summary>
        public static Boolean AskSaveChanges()
        {
            return MessageBox.Show(
                ResxProfile.DIALOG_CONFIRM_SAVE_CHANGES,
                ResxProfile.DIALOG_CAPTION_SAVE_CHANGES,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
