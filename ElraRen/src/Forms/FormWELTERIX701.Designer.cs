namespace ElraRen.Forms {
	partial class FormWELTERIX701 {
		#region Windows Form Designer generated code

		override protected void Dispose( bool disposing ) {
			if (disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWELTERIX701));
			//
			// splitContainer1.Panel1
			//
			this.splitContainer1.Panel1.SuspendLayout();
			//
			// splitContainer1.Panel2
			//
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			//
			// panelManagerDevice
			//
			((System.Windows.Forms.Control)this.panelManagerDevice).SuspendLayout();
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
			((System.Windows.Forms.Control)managedPanel1).Size = new System.Drawing.Size(562, 486);
			// 
			// managedPanel2
			// 
			((System.Windows.Forms.Control)managedPanel2).Size = new System.Drawing.Size(562, 486);
			// 
			// managedPanel3
			// 
			((System.Windows.Forms.Control)managedPanel3).Size = new System.Drawing.Size(562, 486);
			// 
			// managedPanelHolidayCollection
			// 
			((System.Windows.Forms.Control)managedPanelHolidayCollection).Size = new System.Drawing.Size(562, 486);
			// 
			// managedPanelTimeSettings
			// 
			((System.Windows.Forms.Control)managedPanelTimeSettings).Size = new System.Drawing.Size(562, 486);
			// 
			// FormWELTERIX701
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Name = "FormWELTERIX701";
			this.Activated += new System.EventHandler(this.FormWELTERIX701_Activated);
			this.Deactivate += new System.EventHandler(this.FormWELTERIX701_Deactivate);
			//
			// splitContainer1
			//
			this.Controls.SetChildIndex(this.splitContainer1, 0);
			//
			// splitContainer1.Panel1
			//
			this.splitContainer1.Panel1.ResumeLayout(false);
			//
			// splitContainer1.Panel2
			//
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			//
			// panelManagerDevice
			//
			((System.Windows.Forms.Control)this.panelManagerDevice).ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
} 
