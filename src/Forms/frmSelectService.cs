/*
 * Lets the user pick one service from the receiver that a profile points to. Choosing a mode
 * downloads its bouquets, choosing a bouquet downloads its services, and OK or a double click
 * stores the chosen service's reference and name and closes the dialog with DialogResult.OK. Every
 * request goes through Download, so a failed request shows a message and leaves an empty list
 * instead of throwing. Callers should read ServiceReference and ServiceName only after an OK
 * result.
 */
using System;
using System.Windows.Forms;
using DreamboxManagerSuite.Classes;

namespace DreamboxManagerSuite.Forms
{
    public class frmSelectService : Form
    {
        private clsProfile cProfile;

        #region selected service

        /// <summary>
        /// Set only by btnOK_Click; remains null if the dialog is cancelled.
        /// </summary>
        public string ServiceReference { get; private set; }

        public string ServiceName { get; private set; }

        #endregion

        #region customForm

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label labelMode;
        private System.Windows.Forms.ComboBox comboBoxMode;
        private System.Windows.Forms.Label labelBouquet;
        private System.Windows.Forms.ComboBox comboBoxBouquet;
        private System.Windows.Forms.Label labelService;
        private System.Windows.Forms.ListBox listBoxServices;

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.labelMode = new System.Windows.Forms.Label();
            this.comboBoxMode = new System.Windows.Forms.ComboBox();
            this.labelBouquet = new System.Windows.Forms.Label();
            this.comboBoxBouquet = new System.Windows.Forms.ComboBox();
            this.labelService = new System.Windows.Forms.Label();
            this.listBoxServices = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(273, 365);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(192, 365);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // labelMode
            // 
            this.labelMode.AutoSize = true;
            this.labelMode.Location = new System.Drawing.Point(12, 15);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(37, 13);
            this.labelMode.Text = "Mode:";
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxMode.Location = new System.Drawing.Point(90, 12);
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new System.Drawing.Size(258, 21);
            this.comboBoxMode.TabIndex = 0;
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMode_SelectedIndexChanged);
            // 
            // labelBouquet
            // 
            this.labelBouquet.AutoSize = true;
            this.labelBouquet.Location = new System.Drawing.Point(12, 42);
            this.labelBouquet.Name = "labelBouquet";
            this.labelBouquet.Size = new System.Drawing.Size(49, 13);
            this.labelBouquet.Text = "Bouquet:";
            // 
            // comboBoxBouquet
            // 
            this.comboBoxBouquet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBouquet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxBouquet.Location = new System.Drawing.Point(90, 39);
            this.comboBoxBouquet.Name = "comboBoxBouquet";
            this.comboBoxBouquet.Size = new System.Drawing.Size(258, 21);
            this.comboBoxBouquet.TabIndex = 1;
            this.comboBoxBouquet.SelectedIndexChanged += new System.EventHandler(this.comboBoxBouquet_SelectedIndexChanged);
            // 
            // labelService
            // 
            this.labelService.AutoSize = true;
            this.labelService.Location = new System.Drawing.Point(12, 69);
            this.labelService.Name = "labelService";
            this.labelService.Size = new System.Drawing.Size(46, 13);
            this.labelService.Text = "Service:";
            // 
            // listBoxServices
            // 
            this.listBoxServices.Location = new System.Drawing.Point(90, 66);
            this.listBoxServices.Name = "listBoxServices";
            this.listBoxServices.Size = new System.Drawing.Size(258, 290);
            this.listBoxServices.TabIndex = 2;
            this.listBoxServices.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // frmSelectService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 400);
            this.Controls.Add(this.labelMode);
            this.Controls.Add(this.comboBoxMode);
            this.Controls.Add(this.labelBouquet);
            this.Controls.Add(this.comboBoxBouquet);
            this.Controls.Add(this.labelService);
            this.Controls.Add(this.listBoxServices);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectService";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmSelectService_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region constructors
        /// <summary>
        /// constructor for selecting a service of the receiver
        /// </summary>
        /// <param name="Profile">profile of webinterface</param>
        public frmSelectService(clsProfile Profile)
        {
            InitializeComponent();
            clsLanguage.InitializeControl(this.Controls);
            this.Text = clsLanguage.GetString("Select service");
            // Kept for every download, because the requests start only in Load and in the
            // selection handlers.
            cProfile = Profile;
        }
        #endregion

        #region window management

        private void frmSelectService_Load(object sender, EventArgs e)
        {
            // Setting the data source selects TV, which loads its bouquets and then the services
            // of the first bouquet.
            comboBoxMode.DisplayMember = "E2EventServiceName";
            comboBoxMode.DataSource = clsServiceType.ServiceMode();
        }

        private void comboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            clsService cMode = (clsService)comboBoxMode.SelectedItem;
            // The mode is matched by its display name; any mode other than "TV" uses the first
            // radio type. The escaped mode and type references are joined to form a single sRef
            // value.
            clsService cType = (cMode.E2EventServiceName == "TV") ? clsServiceType.ServiceTypeTV()[0] : clsServiceType.ServiceTypeRadio()[0];
            comboBoxBouquet.DisplayMember = "E2ServiceName";
            // Assigning DataSource selects the first bouquet, which in turn fires
            // comboBoxBouquet_SelectedIndexChanged.
            comboBoxBouquet.DataSource = new clsBouquetList().getBouquetList(Download(string.Format("/web/getservices?sRef={0}{1}", Uri.EscapeDataString(cMode.E2EventServiceReference), Uri.EscapeDataString(cType.E2EventServiceReference))));
        }

        private void comboBoxBouquet_SelectedIndexChanged(object sender, EventArgs e)
        {
            clsBouquet cBouquet = (clsBouquet)comboBoxBouquet.SelectedItem;
            listBoxServices.DisplayMember = "E2EventServiceName";
            // When the bouquet list is empty, for example after a failed download, there is no
            // selected bouquet and the service list is cleared.
            listBoxServices.DataSource = (cBouquet == null) ? null : new clsServiceList().getServiceList(Download("/web/epgnow?bRef=" + Uri.EscapeDataString(cBouquet.E2ServiceReference)));
        }

        /// <summary>
        /// Returns the receiver's reply, or an empty string after showing the error, which the
        /// list classes turn into an empty list.
        /// </summary>
        private string Download(string url)
        {
            try
            {
                // The client is built from the profile and the relative path and returns the reply
                // as text.
                return new clsWebDreamboxClient(cProfile, url).DownloadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return "";
            }
        }

        #endregion

        #region buttons

        private void btnOK_Click(object sender, EventArgs e)
        {
            clsService cService = (clsService)listBoxServices.SelectedItem;
            // A double click on an empty list gives no selection, and the dialog stays open.
            if (cService != null)
            {
                ServiceReference = cService.E2EventServiceReference;
                ServiceName = cService.E2EventServiceName;
                // Setting DialogResult on a modal form closes it.
                DialogResult = DialogResult.OK;
            }
        }

        #endregion
    }
}
