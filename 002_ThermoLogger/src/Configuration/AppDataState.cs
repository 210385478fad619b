/*
 * Tracks in one process-wide instance whether the configuration has unsaved changes, and keeps a
 * set of registered controls enabled only while it does. Marking the state modified or unmodified
 * toggles every registered control. AskSaveChanges asks the user to save only when there are
 * changes, and it always resets the state afterwards.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LogManager = log4net.LogManager;

namespace ThermoLogger.Configuration
{
    public class AppDataState
    {
        #region instance property

        private static AppDataState _instance;

        /// <summary>
        /// Creates the single instance lazily on first access, inside a lock.
        /// </summary>
        public static AppDataState Instance
        {
            get
            {
                lock ("ConfigState.Instance.Lock")
                {
                    if (_instance == null)
                        _instance = new AppDataState();

                    return _instance;
                }
            }
        }

        #endregion

        #region data fields

        private readonly List<Control> _controlToEnable = new List<Control>();

        private bool _isModified = false;

        #endregion

        #region constructors

        private AppDataState()
        {
            // hidden
        }

        #endregion

        #region properties

        public bool IsModified
        {
            get
            {
                return _isModified;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Enables every registered control along with the flag, so controls such as a save button
        /// become active after the first edit.
        /// </summary>
        public void SetModified()
        {
            _isModified = true;

            EnableControls();
        }

        public void SetUnmodified()
        {
            _isModified = false;

            DisableControls();
        }

        /// <summary>
        /// Applies the current state to all registered controls right away, so a control added
        /// after an edit is enabled at once.
        /// </summary>
        public void AddControl(Control control)
        {
            _controlToEnable.Add(control);

            SetControls();
        }

        private void SetControls()
        {
            SetControlsEnabled(IsModified);
        }

        private void EnableControls()
        {
            SetControlsEnabled(true);
        }

        public void DisableControls()
        {
            SetControlsEnabled(false);
        }

        private void SetControlsEnabled(bool isControlEnabled)
        {
            foreach (var control in _controlToEnable)
            {
                // Null entries are kept in the list but skipped here.
                if (control != null)
                    control.Enabled = isControlEnabled;
            }
        }

        public void Log()
        {
            var log = LogManager.GetLogger(typeof(AppDataState));

        }

        /// <summary>
        /// Thanks to short-circuiting, the dialog appears only when there are changes. The state is
        /// always reset to unmodified and the controls disabled, whatever the answer. The method
        /// returns true only when there were changes and the dialog returned true.
        /// </summary>
        public bool AskSaveChanges()
        {
            bool retVal = IsModified && ThermoLoggerStdDialogs.AskSaveChanges();
            SetUnmodified();
            return retVal;
        }

        #endregion
    }
}
