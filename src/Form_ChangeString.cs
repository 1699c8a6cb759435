using System;
using System.Windows.Forms;

namespace PEAQ_Manager
{
    /// <summary>
    /// Path Editor dialog. Shows a folder to find and a box for its replacement. OK hands both
    /// texts to the owning Form_PEAQ_Manager as SourceString and TargetString.
    /// </summary>
    public partial class Form_ChangeString : Form
    {
        public Form_ChangeString()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The folder to find. The new-folder box starts from the same text.
        /// </summary>
        public string SendValue
        {
            set
            {
                txtSourceString.Text = value;
                txtTargetString.Text = value;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Form_PEAQ_Manager owner = (Form_PEAQ_Manager)this.Owner;
            owner.SourceString = txtSourceString.Text;
            owner.TargetString = txtTargetString.Text;
        }
    }
}
