/*
 * Shows a top-most tool window describing one output channel of a device: the selected date, the
 * last switching time, the relay state and the last executed command. The caller passes the device
 * to the constructor and then sets Channel, Date, Time, Status and OstatniRozkaz. Clicking the
 * command link reads the command back through OstatniRozkaz and finds the open editor for the same
 * device among Application.OpenForms. It then selects the tree node for that command and channel,
 * brings the editor forward and closes this window. Pressing Escape also closes it.
 */
using System;
using System.Windows.Forms;

namespace ElraRen.Forms
{

    /// <summary>
    /// Tool window for one output channel. The caller sets the properties after construction, and
    /// each setter writes its label immediately.
    /// </summary>
    public class FormSwitchInformationA03 : Form
    {
        /// <summary>
        /// Nothing in this class assigns it, so Dispose skips it while it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label8;
        private LinkLabel label7;
        private ElraRenGroupBox groupBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label6;
        private Label label5;
        private Label label4;
        /// <summary>
        /// Starts at 0, which the link handler treats as neither channel 1 nor 2 until Channel is
        /// set.
        /// </summary>
        int channel = 0;
        DateTime wybranyCzas;
        /// <summary>
        /// Compared with == against each editor's Project.Device, so Editor picks only the editor
        /// working on this same device.
        /// </summary>
        private WELTERIX.Devices.AstroA02.WELTERIXAstroA02Device _astro;
        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on the Dispose() path, not from a finalizer
            // call where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call releases the form's own controls and window handle, so it must run
            // even when components is null.
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new ElraRenGroupBox();
            this.label7 = new LinkLabel();
            this.label8 = new Label();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(376, 123);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Kanał";
            // 
            // label7
            // 
            this.label7.Anchor = AnchorStyles.Top 
            | AnchorStyles.Right;
            this.label7.Location = new System.Drawing.Point(144, 104);
            this.label7.Name = "label7";
            this.label7.RightToLeft = RightToLeft.Yes;
            this.label7.Size = new System.Drawing.Size(226, 13);
            this.label7.TabIndex = 9;
            this.label7.TabStop = true;
            this.label7.Text = "Link do ostatnio wykonanego rozkazu";
            this.label7.LinkClicked += new LinkLabelLinkClickedEventHandler(Label7LinkClicked);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 104);
            this.label8.Margin = new Padding(3, 10, 3, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Ostatni rozkaz";
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label6.Location = new System.Drawing.Point(144, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(226, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Wyłączony";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 78);
            this.label5.Margin = new Padding(3, 10, 3, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Stan przekaźnika";
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label4.Location = new System.Drawing.Point(144, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(226, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "12:45, 12 października 2010";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 52);
            this.label3.Margin = new Padding(3, 10, 3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Ostatnie przełączenie";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label2.Location = new System.Drawing.Point(144, 26);
            this.label2.Margin = new Padding(3, 10, 3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(226, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "poniedziałek, 12 października 2010, 23:59";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Margin = new Padding(3, 10, 3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Wybrana data";
            // 
            // FormSwitchInformationA03
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(215, 221, 232);
            this.ClientSize = new System.Drawing.Size(384, 131);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FormSwitchInformationA03";
            this.Padding = new Padding(1);
            this.ShowInTaskbar = false;
            this.Text = "Informacja o przełączeniu";
            this.TopMost = true;
            this.KeyPress += new KeyPressEventHandler(FormSwitchInformationKeyPress);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Konstruktor

        /// <summary>
        /// The device is stored before the labels are built, and the labels keep their designer
        /// placeholder texts until the caller sets the properties.
        /// </summary>
        public FormSwitchInformationA03(WELTERIX.Devices.AstroA02.WELTERIXAstroA02Device AstroDevice)
        {
            _astro = AstroDevice;
            // Must run before any property setter, because every setter writes to a label that
            // this call creates.
            InitializeComponent();
        }
        #endregion

        #region Właściwości


        public int Channel
        {
            get { return channel; }
            // The group box title follows the number, e.g. 2 gives "Kanał 2". Only 1 and 2 lead
            // anywhere when the link is clicked.
            set { groupBox1.Text = "Kanał " + value.ToString(); channel = value; }
        }

        /// <summary>
        /// Setting Date both keeps the value and fills the "Wybrana data" row in label2.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return wybranyCzas;
            }
            set
            {
                // The stored value is only read back through Date. The link handler takes it as
                // the selected date.
                wybranyCzas = value;
                // Day and month names come from the current culture, e.g. "poniedziałek, 12
                // października 2010, 23:59" under Polish.
                label2.Text = value.ToString("dddd, d MMMM yyyy, HH:mm");
            }
        }
     
        /// <summary>
        /// Write-only: it formats the value with the same pattern as Date into label4, the
        /// last-switching row, and keeps no copy, so it has no getter.
        /// </summary>
        public DateTime Time
        {
            set{label4.Text = value.ToString("dddd, d MMMM yyyy, HH:mm");}
        }

        
        /// <summary>
        /// Write-only: it fills the relay state row in label6 and keeps no copy.
        /// </summary>
        public WELTERIX.RelayAction Status
        {
            // Only the numeric value 1 shows as on. Every other value shows as off.
            set{label6.Text = (value == WELTERIX.RelayAction.On) ? "Włączony (1)" : "Wyłączony (0)";}

        }


        public WELTERIX.Devices.AstroCommandType OstatniRozkaz
        {
            // The getter reads the static field of FormDailySheduleA03. The setter below only
            // changes the link text, so reading back does not return what was set.
            get { return FormDailySheduleA03.rozkaz; }
            set
            {
                // A command that has a target node in the link handler gets a link area over its
                // whole text, and the rest get an empty one. For example, Sunrise sets LinkArea(0,
                // 13), covering all 13 characters of "Wschód słońca".
                switch(value)
                {
                    case WELTERIX.Devices.AstroCommandType.BreakBegin:
                        label7.Text = "Początek przerwy nocnej";
                        // The whole text is the link, so clicking anywhere on it jumps to the
                        // settings page.
                        label7.LinkArea = new LinkArea(0, label7.Text.Length);
                        break;
                    case WELTERIX.Devices.AstroCommandType.BreakEnd:
                        label7.Text = "Koniec przerwy nocnej";
                        label7.LinkArea = new LinkArea(0, label7.Text.Length);
                        break;
                    case WELTERIX.Devices.AstroCommandType.Sunrise:
                        label7.Text = "Wschód słońca";
                        label7.LinkArea = new LinkArea(0, label7.Text.Length);
                        break;
                    case WELTERIX.Devices.AstroCommandType.Sunset:
                        label7.Text = "Zachód słońca";
                        label7.LinkArea = new LinkArea(0, label7.Text.Length);
                        break;
                    case WELTERIX.Devices.AstroCommandType.DayBegin:
                        label7.Text = "Początek doby";
                        // LinkArea(0, 0) leaves the text unclickable. The click handler has no
                        // target node for this command either.
                        label7.LinkArea = new LinkArea(0, 0);
                        break;
                    case WELTERIX.Devices.AstroCommandType.DayEnd:
                        label7.Text = "Koniec doby";
                        label7.LinkArea = new LinkArea(0, 0);
                        break;
                    case WELTERIX.Devices.AstroCommandType.DHOption:
                    // Both commands share one text here and one tree node in the click handler.
                    case WELTERIX.Devices.AstroCommandType.HDOption:
                        label7.Text = "Opcja deaktywacji przerwy";
                        label7.LinkArea = new LinkArea(0, label7.Text.Length);
                        break;
                    // One-time and time-change commands are shown as plain text, matching the
                    // handler's default branch, which returns without doing anything.
                    case WELTERIX.Devices.AstroCommandType.OnceBegin:
                        label7.Text = "Początek rozkazu jednorazowego";
                        label7.LinkArea = new LinkArea(0, 0);
                        break;
                    case WELTERIX.Devices.AstroCommandType.OnceEnd:
                        label7.Text = "Koniec rozkazu jednorazowego";
                        label7.LinkArea = new LinkArea(0, 0);
                        break;
                    case WELTERIX.Devices.AstroCommandType.TimeChange:
                        label7.Text = "Zmiana czasu";
                        label7.LinkArea = new LinkArea(0, 0);
                        break;
                    // Any value not listed, including a number cast to the enum that names no
                    // member, shows as unrecognised and cannot be clicked.
                    default:
                        label7.Text = "Nierozpoznana komenda";
                        label7.LinkArea = new LinkArea(0, 0);
                        break;
                }
            }
        }

        /// <summary>
        /// The open editor named "FormTTCA03" of this window's device.
        /// </summary>
        private Form Editor
        {
            // The search runs again on every read, so each use of Editor in the click handler
            // repeats the scan over the open forms.
            get
            {
                // The cast to FormProjectEditor runs only after the name matches, because && skips
                // its right side when the name test is false.
                foreach (Form form in Application.OpenForms)
                    if (form.Name == "FormTTCA03" && ((FormProjectEditor)form).Project.Device == _astro)
                        return form;
                // Reached when no open form has that name and device.
                return null;
            }
        }

        private void Label7LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The command comes from the OstatniRozkaz getter and not from the text its setter
            // wrote, so the node chosen follows that shared value.
            WELTERIX.Devices.AstroCommandType rozkaz = OstatniRozkaz;
            // Channel 1 uses child index 0 and channel 2 uses child index 1 under the sun and
            // night-break nodes. Nodes[4] is shared by both channels.
            if (Channel == 1)
            {
                // Each case that does not return assigns it, so the selection below never sees the
                // null start value.
                TreeNode node1A = null;
                switch(rozkaz)
                {
                    case WELTERIX.Devices.AstroCommandType.BreakBegin:
                    case WELTERIX.Devices.AstroCommandType.BreakEnd:
                        // This assumes this device's open editor, whose "splitContainer1"
                        // holds the TreeView as the first control of Panel1. Under Nodes[0], index
                        // 2 is for sun events, 3 for the night break and 4 for break deactivation.
                        node1A = ((TreeView)((SplitContainer)Editor.Controls["splitContainer1"])
                            .Panel1.Controls[0]).Nodes[0].Nodes[3].Nodes[0];
                        break;
                    case WELTERIX.Devices.AstroCommandType.DHOption:
                    case WELTERIX.Devices.AstroCommandType.HDOption:
                        node1A = ((TreeView)((SplitContainer)Editor.Controls["splitContainer1"])
                            .Panel1.Controls[0]).Nodes[0].Nodes[4];
                        break;
                    case WELTERIX.Devices.AstroCommandType.Sunrise:
                    case WELTERIX.Devices.AstroCommandType.Sunset:
                        node1A = ((TreeView)((SplitContainer)Editor.Controls["splitContainer1"])
                            .Panel1.Controls[0]).Nodes[0].Nodes[2].Nodes[0];
                        break;
                    default:
                        // Returning here leaves this window open and the main window where it was.
                        return;
                }

                ((TreeView)((SplitContainer)Editor.Controls["splitContainer1"])
                    .Panel1.Controls[0]).SelectedNode = node1A;
            }
            else if (Channel == 2)
            {
                TreeNode node2A = null;
                switch (rozkaz)
                {
                    case WELTERIX.Devices.AstroCommandType.BreakBegin:
                    case WELTERIX.Devices.AstroCommandType.BreakEnd:
                        // Example for channel 2: BreakEnd selects Nodes[0].Nodes[3].Nodes[1], the
                        // second child under the night-break node, and Sunset selects
                        // Nodes[0].Nodes[2].Nodes[1].
                        node2A = ((TreeView)((SplitContainer)Editor.Controls["splitContainer1"])
                            .Panel1.Controls[0]).Nodes[0].Nodes[3].Nodes[1];
                        break;
                    case WELTERIX.Devices.AstroCommandType.DHOption:
                    case WELTERIX.Devices.AstroCommandType.HDOption:
                        node2A = ((TreeView)((SplitContainer)Editor.Controls["splitContainer1"])
                            .Panel1.Controls[0]).Nodes[0].Nodes[4];
                        break;
                    case WELTERIX.Devices.AstroCommandType.Sunrise:
                    case WELTERIX.Devices.AstroCommandType.Sunset:
                        node2A = ((TreeView)((SplitContainer)Editor.Controls["splitContainer1"])
                            .Panel1.Controls[0]).Nodes[0].Nodes[2].Nodes[1];
                        break;
                    default:
                        // As in the channel 1 branch, a command with no node leaves both windows
                        // as they are.
                        return;
                }

                ((TreeView)((SplitContainer)Editor.Controls["splitContainer1"])
                    .Panel1.Controls[0]).SelectedNode = node2A;
            }
            // A channel other than 1 or 2 selects no node, but it still reaches this point, so the
            // main window comes forward and this one closes.
            Editor.BringToFront();
            // For a window opened with Show, Close also disposes it, so the caller must not reuse
            // this instance afterwards.
            this.Close();
        }

        #endregion

        /// <summary>
        /// KeyPreview is not set in InitializeComponent, so a key pressed while a child control
        /// such as the link has focus goes to that control and not to this handler.
        /// </summary>
        private void FormSwitchInformationKeyPress(object sender, KeyPressEventArgs e)
        {
            // 27 is the ASCII Escape character.
            if(e.KeyChar == 27)
            {
                this.Close();
            }
        }
    }
}
