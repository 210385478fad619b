using System.Reflection;
using System.Windows.Forms;
using ThermoLogger.ResourceFiles;

namespace ThermoLogger.Controls
{
    /// <summary>
    /// Read-only header for a measurement's own item: shows its name, offers no choice and raises
    /// no events.
    /// </summary>
    public class UcHeaderStatic<T> : HeaderBase<T> where T : class
    {
        private Label lblCaption;
        private TextBox tbName;
        private T _item;

        public UcHeaderStatic()
        {
            InitializeComponent();
        }

        public override T SelectedItem { get { return _item; } }

        /// <summary>
        /// The owner adds this header to its header panel and loads the detail body of the
        /// measurement's item before it calls Populate, so the item is taken from that body: the
        /// body's field of type T.
        /// </summary>
        public override void Populate()
        {
            _item = null;
            var tabContent = Parent == null ? null : Parent.Parent as ITabContent;
            if (tabContent != null)
                foreach (Control body in tabContent.PnlBody.Controls)
                    foreach (FieldInfo field in body.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                        if (field.FieldType == typeof(T))
                            _item = (T)field.GetValue(body);

            tbName.Text = _item == null ? "" : _item.ToString();
        }

        private static string Caption
        {
            get
            {
                if (typeof(T) == typeof(SolderingMachine)) return ResxFrmMasterData._soma_NameLoetanlage;
                if (typeof(T) == typeof(SolderingPaste)) return ResxFrmMasterData._sopa_NameLoetpaste;
                if (typeof(T) == typeof(Envelope)) return ResxFrmMasterData._enve_lblNameHuellkurve;
                return ResxFrmMasterData._board_Name;
            }
        }

        private void InitializeComponent()
        {
            this.lblCaption = new Label();
            this.tbName = new TextBox();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new System.Drawing.Point(11, 9);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Text = Caption;
            // 
            // tbName
            // 
            this.tbName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbName.Location = new System.Drawing.Point(14, 25);
            this.tbName.Name = "tbName";
            this.tbName.ReadOnly = true;
            this.tbName.Size = new System.Drawing.Size(408, 21);
            this.tbName.TabIndex = 0;
            // 
            // UcHeaderStatic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.tbName);
            this.Dock = DockStyle.Fill;
            this.Name = "UcHeaderStatic";
            this.Size = new System.Drawing.Size(604, 62);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
