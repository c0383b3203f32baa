/*
 * A Windows Forms MDI child for configuring a WELTERIX tariff device. The constructor builds the
 * caption from the device type and fills comboBox7 with tariffs picked by name from two global
 * tariff lists, according to the device class and its channel count. It also makes sure a holiday
 * command set exists, labels the tree and subscribes to the device's events, with all of this
 * setup wrapped in BeginModyfication/EndModyfication(false). Activated and Deactivate merge the
 * form's tool and status strips into the main window's strips and then revert them.
 */
namespace ElraRen.Forms
{
    public class FormWELTERIX901 : FormWELTERIXTariff
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Zwolnij wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny być zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod wygenerowany przez Projektanta formularzy Windows

        /// <summary>
        /// Layout is suspended on the split container, its panels and the form before the sizes
        /// change, then resumed and performed once at the end. The image list keys indices 0 to 2
        /// to names loaded from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElraRen.Forms.FormWELTERIX901));
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelManagerDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.LineColor = System.Drawing.Color.Black;
            this.treeView1.Size = new System.Drawing.Size(217, 483);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.Images.SetKeyName(0, "RecordGroup.png");
            this.imageList1.Images.SetKeyName(1, "Record.png");
            this.imageList1.Images.SetKeyName(2, "Open.png");
            // 
            // managedPanel1
            // 
            this.managedPanel1.Size = new System.Drawing.Size(562, 486);
            // 
            // managedPanel2
            // 
            this.managedPanel2.Size = new System.Drawing.Size(562, 486);
            // 
            // managedPanel3
            // 
            this.managedPanel3.Size = new System.Drawing.Size(562, 486);
            // 
            // managedPanelHolidayCollection
            // 
            this.managedPanelHolidayCollection.Size = new System.Drawing.Size(562, 486);
            // 
            // managedPanelTimeSettings
            // 
            this.managedPanelTimeSettings.Size = new System.Drawing.Size(562, 486);
            // 
            // FormWELTERIX901
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Name = "FormWELTERIX901";
            this.Activated += new System.EventHandler(this.FormWELTERIX901_Activated);
            this.Deactivate += new System.EventHandler(this.FormWELTERIX901_Deactivate);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelManagerDevice.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        public FormWELTERIX901(WELTERIX.Project project, System.Windows.Forms.TabControl tabControl)
            : base(project, tabControl)
        {
            InitializeComponent();
            // This is captured before the caption is extended, so it keeps the designer text
            // without the device and project names. The 9A1TAR case overwrites it with its own
            // fixed caption.
            this.defaultFormName = this.Text;

            // Only three device types are accepted, and any other throws after InitializeComponent
            // has already run. For example, designer text "T", device "X" and project "P" give the
            // caption "T X - P".
            switch (this.Project.Device.DeviceType)
            {
                case WELTERIX.Devices.DeviceType.WELTERIX901CH1:                
                    this.Text = this.Text + " " + this.Device.Name + " - " + project.ProjectName;
                    break;
                case WELTERIX.Devices.DeviceType.WELTERIX901CH2:                
                    this.Text = this.Text + " " + this.Device.Name + " - " + project.ProjectName;
                    break;
                case WELTERIX.Devices.DeviceType.WELTERIX9A1TAR:
                    this.Text = "Konfiguracja przełącznika czasowo - astronomicznego typu" 
                        + " " + this.Device.Name + " - " + project.ProjectName;
                    this.defaultFormName = "Konfiguracja przełącznika czasowo - astronomicznego typu";
                    break;
                default:
                    throw new System.ArgumentException("Incorrect device type");
            }
            (this.Device as WELTERIX.Interfaces.ISupportValueModyfication).BeginModyfication();
            

            this.AddTariffsToCopyProgram(this.Device);
            this.Device.MemoryUsageChanged += device_MemoryUsageChanged;
            // The root node takes the device name, and its second child is relabelled as the
            // seasonal commands node.
            this.treeView1.Nodes[0].Text = this.Device.Name;

            // A HolidayCommandSet is added only where the device has none, so it keeps exactly one.
            // The tree is expected to already hold a second child under the root for it.
            if (this.Device.HolidayCommands.Count == 0)
                this.Device.HolidayCommands.Add(new WELTERIX.Devices.WELTERIXTariff.HolidayCommandSet());
            this.treeView1.Nodes[0].Nodes[1].Text = "Rozkazy sezonowe";
            // Only the seasonal commands node gets the context menu. The selection is then reset
            // to the root.
            this.treeView1.Nodes[0].Nodes[1].ContextMenuStrip = this.contextMenuStrip1;
            this.treeView1.ExpandAll();
            this.treeView1.SelectedNode = this.treeView1.Nodes[0];

            this.Device.Changed += device_DeviceChanged;

            this.initialMemoryImage = WELTERIX.RemoteControl.DeviceFile.EmptyMemoryImage;
            (this.Device as WELTERIX.Interfaces.ISupportValueModyfication).EndModyfication(false);
        }

        protected void AddTariffsToCopyProgram(WELTERIX.Devices.WELTERIXTariff device)
        {
            // && binds tighter than ||, so a WELTERIXHybrid9A1 qualifies whatever its channel count,
            // while a WELTERIX901 needs exactly one channel. A device matching neither branch leaves
            // comboBox7 unchanged.
            if (device is WELTERIX.Devices.WELTERIX901 && device.NumberOfChannels == 1 || device is WELTERIX.Devices.WELTERIXHybrid9A1)
            {
                // Names are matched to Tariff.Name by exact, case-sensitive string equality. The
                // combo entries follow this array's order, and a name missing from GTariffs adds
                // nothing.
                string[] tariffsForOneChannel = new string[] { "A22", "B12", "B22", "B22(2)", "C12a", "C12a(3)", "C12ap", "C12b", "C12b(2)", "C12b(3)", "C12bp", "C12b(5)", "C12NN", "C12NW", "C12o", "C12r", "C12w", "C12w(2)", "C22a", "C22a(2)", "C22b", "C22c", "C22w", "C22w(2)", "D12", "G12", "G12(2)", "G12(3)", "G12(4)", "G12a", "G12ap", "G12e", "G12e(2)", "G12g", "G12NN", "G12NW", "G12p", "G12r", "G12r(2)", "G12r(3)", "G12w", "G12w(2)", "G12w(3)", "G12w(4)", "G12w(5)", "O12", "O12(2)" };
                foreach (string s in tariffsForOneChannel)
                {
                    // The break stops at the first match, so a name repeated in GTariffs still
                    // adds only one entry.
                    foreach (WELTERIX.Tariff t in ElraRen.Program.GTariffs)
                    {
                        if (t.Name == s)
                        {
                            this.comboBox7.Items.Add(t);
                            break;
                        }
                    }
                }
                // This second pass appends the high-receive tariffs after all the regular ones. A
                // name such as "G12" present in both lists therefore appears twice in comboBox7.
                foreach (string s in tariffsForOneChannel)
                {
                    foreach (WELTERIX.Tariff t in ElraRen.Program.GHighReceiveTariffs)
                    {
                        if (t.Name == s)
                        {
                            this.comboBox7.Items.Add(t);
                            break;
                        }
                    }
                }
            }
            // This is a separate if, not an else: a type matching both conditions would get both
            // lists appended. A two-channel WELTERIX901 fails the first test, so it reaches only
            // this block.
            if (device is WELTERIX.Devices.WELTERIX901 && device.NumberOfChannels == 2)
            {
                string[] tariffsForTwoChannels = new string[] { "A22", "A23", "A23EWN", "B12", "B22", "B22(2)", "B23", "C12a", "C12a(3)", "C12ap", "C12b", "C12b(2)", "C12b(3)", "C12bp", "C12b(5)", "C12NN", "C12NW", "C12o", "C12r", "C12w", "C12w(2)", "C13", "C22a", "C22a(2)", "C22b", "C22c", "C22w", "C22w(2)", "C23", "D12", "G12", "G12(2)", "G12(3)", "G12(4)", "G12a", "G12ap", "G12e", "G12e(2)", "G12g", "G12NN", "G12NW", "G12p", "G12r", "G12r(2)", "G12r(3)", "G12w", "G12w(2)", "G12w(3)", "G12w(4)", "G12w(5)", "G13", "N23", "O12", "O12(2)" };
                // The same lookup runs for two-channel WELTERIX901 devices, using this longer list of
                // names.
                foreach (string s in tariffsForTwoChannels)
                {
                    foreach (WELTERIX.Tariff t in ElraRen.Program.GTariffs)
                    {
                        if (t.Name == s)
                        {
                            this.comboBox7.Items.Add(t);
                            break;
                        }
                    }
                }
                foreach (string s in tariffsForTwoChannels)
                {
                    foreach (WELTERIX.Tariff t in ElraRen.Program.GHighReceiveTariffs)
                    {
                        if (t.Name == s)
                        {
                            this.comboBox7.Items.Add(t);
                            break;
                        }
                    }
                }
            }
        }

        private void FormWELTERIX901_Activated(object sender, System.EventArgs e)
        {
            // MdiParent must be a NewFormMain, or the cast throws. Merging here and reverting in
            // Deactivate means only the active child's items show in the main strips.
            System.Windows.Forms.ToolStripManager.Merge(this.toolStripMain, ((ElraRen.Forms.NewFormMain)this.MdiParent).MainToolStrip);
            System.Windows.Forms.ToolStripManager.Merge(this.statusStripMain, ((ElraRen.Forms.NewFormMain)this.MdiParent).MainStatusStrip);
        }

        private void FormWELTERIX901_Deactivate(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ToolStripManager.RevertMerge(((ElraRen.Forms.NewFormMain)this.MdiParent).MainToolStrip);
            System.Windows.Forms.ToolStripManager.RevertMerge(((ElraRen.Forms.NewFormMain)this.MdiParent).MainStatusStrip);
        }
    }
}
