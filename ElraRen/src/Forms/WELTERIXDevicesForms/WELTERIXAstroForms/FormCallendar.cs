/*
 * Shows, for one day picked in a month calendar, the relay events of a device's two channels in
 * two side-by-side grids, together with that day's sunrise and sunset from the device. The
 * constructor stores the device and collapses the grid of any disabled channel. Load subscribes to
 * the device's Changed event and fills the view, DateChanged refreshes it for a new day, and
 * FormClosing unsubscribes. UpdateTables is the shared core: it fetches each channel's command
 * list, merges in the channel's one-time override as start and stop markers, hides schedule events
 * inside the override span, sorts, and writes the executable commands of the selected day into the
 * grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WELTERIX; using WELTERIX.Devices.Astro;
using WELTERIX.Devices; using WELTERIX.Devices.AstroA02;

namespace ElraRen.Forms.WELTERIXDevicesForms.WELTERIXAstroForms
{
    /// <summary>
    /// Okno kalendarza pokazujące zdarzenia kanałów w wybranym dniu
    /// </summary>
    public class FormCallendar : Form
    {
        /// <summary>
        /// Owns imageList1, so Dispose releases the image list through this container.
        /// </summary>
        private IContainer components;
        private MonthCalendar monthCalendar1;
        private SplitContainer splitContainer1;
        private Label label1;
        private Label label2;
        private TextBox textBox1;
        private TextBox textBox2;
        /// <summary>
        /// Holds the two state icons that UpdateTables puts in each grid's second column.
        /// </summary>
        private ImageList imageList1;
        /// <summary>
        /// Lists channel index 0's events and sits in Panel1 of the split container.
        /// </summary>
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        /// <summary>
        /// Lists channel index 1's events and sits in Panel2 of the split container.
        /// </summary>
        private DataGridView dataGridView2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        /// <summary>
        /// Set once in the constructor and read by every handler for channel commands and sun
        /// times.
        /// </summary>
        private WELTERIX.Devices.AstroA02.WELTERIXAstroA02Device device;

        /// <summary>
        /// Releases the components container only on explicit disposal, then lets the base form
        /// dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The calendar allows one day between 2000 and 2099, and both grids are
        /// read-only with three columns: time, state icon and description. UpdateTables writes
        /// cells by column index 0, 1 and 2, so the column order set here must be kept.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle alternatingStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeadersStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle alternatingStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeadersStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle timeStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle imageStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCallendar));
            DataGridViewCellStyle timeStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle imageStyle2 = new DataGridViewCellStyle();
            monthCalendar1 = new MonthCalendar();
            splitContainer1 = new SplitContainer();
            label1 = new Label();
            label2 = new Label();
            textBox1 = new TextBox();
            textBox2 = new TextBox();
            imageList1 = new ImageList(components);
            dataGridView2 = new DataGridView();
            dataGridView1 = new DataGridView();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            dataGridViewImageColumn1 = new DataGridViewImageColumn();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewImageColumn2 = new DataGridViewImageColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)dataGridView2).BeginInit();
            ((ISupportInitialize)dataGridView1).BeginInit();
            this.SuspendLayout();
            // 
            // monthCalendar1
            // 
            monthCalendar1.Location = new Point(18, 12);
            monthCalendar1.MaxDate = new DateTime(2099, 12, 31, 0, 0, 0, 0);
            monthCalendar1.MaxSelectionCount = 1;
            monthCalendar1.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            monthCalendar1.Name = "monthCalendar1";
            monthCalendar1.TabIndex = 0;
            monthCalendar1.TitleBackColor = Color.Gainsboro;
            monthCalendar1.TitleForeColor = SystemColors.ControlText;
            monthCalendar1.TrailingForeColor = Color.Gainsboro;
            monthCalendar1.DateChanged += new DateRangeEventHandler(monthCalendar1_DateChanged);
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer1.IsSplitterFixed = true;
            splitContainer1.Location = new Point(201, 12);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(dataGridView1);
            splitContainer1.Panel2.Controls.Add(dataGridView2);
            splitContainer1.Size = new Size(659, 215);
            splitContainer1.SplitterDistance = 328;
            splitContainer1.SplitterWidth = 3;
            splitContainer1.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(15, 183);
            label1.Name = "label1";
            label1.Size = new Size(83, 13);
            label1.TabIndex = 3;
            label1.Text = "Wschód słońca";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(15, 209);
            label2.Name = "label2";
            label2.Size = new Size(80, 13);
            label2.TabIndex = 4;
            label2.Text = "Zachód słońca";
            // 
            // textBox1
            // 
            textBox1.Location = new Point(104, 180);
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.ShortcutsEnabled = false;
            textBox1.Size = new Size(85, 20);
            textBox1.TabIndex = 5;
            textBox1.TextAlign = HorizontalAlignment.Right;
            // 
            // textBox2
            // 
            textBox2.Location = new Point(104, 206);
            textBox2.Name = "textBox2";
            textBox2.ReadOnly = true;
            textBox2.ShortcutsEnabled = false;
            textBox2.Size = new Size(85, 20);
            textBox2.TabIndex = 6;
            textBox2.TextAlign = HorizontalAlignment.Right;
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "ChannelOff.ico");
            imageList1.Images.SetKeyName(1, "ChannelOn.ico");
            // 
            // dataGridView2
            // 
            dataGridView2.AllowDrop = true;
            dataGridView2.AllowUserToAddRows = false;
            dataGridView2.AllowUserToDeleteRows = false;
            dataGridView2.AllowUserToResizeColumns = false;
            dataGridView2.AllowUserToResizeRows = false;
            alternatingStyle2.BackColor = Color.WhiteSmoke;
            alternatingStyle2.SelectionBackColor = Color.FromArgb(255, 238, 194);
            alternatingStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridView2.AlternatingRowsDefaultCellStyle = alternatingStyle2;
            dataGridView2.BackgroundColor = SystemColors.Window;
            dataGridView2.BorderStyle = BorderStyle.Fixed3D;
            dataGridView2.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            dataGridView2.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            columnHeadersStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle2.BackColor = Color.Gainsboro;
            columnHeadersStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            columnHeadersStyle2.ForeColor = SystemColors.WindowText;
            columnHeadersStyle2.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle2.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle2.WrapMode = DataGridViewTriState.True;
            dataGridView2.ColumnHeadersDefaultCellStyle = columnHeadersStyle2;
            dataGridView2.ColumnHeadersHeight = 22;
            dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView2.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn1, dataGridViewImageColumn2, dataGridViewTextBoxColumn2 });
            defaultStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultStyle2.BackColor = SystemColors.Window;
            defaultStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            defaultStyle2.ForeColor = SystemColors.ControlText;
            defaultStyle2.SelectionBackColor = Color.FromArgb(255, 238, 194);
            defaultStyle2.SelectionForeColor = SystemColors.ControlText;
            defaultStyle2.WrapMode = DataGridViewTriState.False;
            dataGridView2.DefaultCellStyle = defaultStyle2;
            dataGridView2.Dock = DockStyle.Fill;
            dataGridView2.EditMode = DataGridViewEditMode.EditProgrammatically;
            dataGridView2.EnableHeadersVisualStyles = false;
            dataGridView2.GridColor = Color.Silver;
            dataGridView2.Location = new Point(0, 0);
            dataGridView2.Name = "dataGridView2";
            dataGridView2.ReadOnly = true;
            dataGridView2.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            rowHeadersStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            rowHeadersStyle2.BackColor = Color.Gainsboro;
            rowHeadersStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            rowHeadersStyle2.ForeColor = SystemColors.ControlText;
            rowHeadersStyle2.SelectionBackColor = Color.FromArgb(255, 238, 194);
            rowHeadersStyle2.SelectionForeColor = SystemColors.ControlText;
            rowHeadersStyle2.WrapMode = DataGridViewTriState.True;
            dataGridView2.RowHeadersDefaultCellStyle = rowHeadersStyle2;
            dataGridView2.RowHeadersVisible = false;
            dataGridView2.RowHeadersWidth = 50;
            dataGridView2.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsStyle2.SelectionBackColor = Color.FromArgb(255, 238, 194);
            rowsStyle2.SelectionForeColor = SystemColors.WindowText;
            dataGridView2.RowsDefaultCellStyle = rowsStyle2;
            dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView2.ShowCellToolTips = false;
            dataGridView2.ShowEditingIcon = false;
            dataGridView2.ShowRowErrors = false;
            dataGridView2.Size = new Size(328, 215);
            dataGridView2.TabIndex = 6;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowDrop = true;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeColumns = false;
            dataGridView1.AllowUserToResizeRows = false;
            alternatingStyle1.BackColor = Color.WhiteSmoke;
            alternatingStyle1.SelectionBackColor = Color.FromArgb(255, 238, 194);
            alternatingStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridView1.AlternatingRowsDefaultCellStyle = alternatingStyle1;
            dataGridView1.BackgroundColor = SystemColors.Window;
            dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            columnHeadersStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle1.BackColor = Color.Gainsboro;
            columnHeadersStyle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            columnHeadersStyle1.ForeColor = SystemColors.WindowText;
            columnHeadersStyle1.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle1.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle1.WrapMode = DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = columnHeadersStyle1;
            dataGridView1.ColumnHeadersHeight = 22;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn3, dataGridViewImageColumn1, dataGridViewTextBoxColumn4 });
            defaultStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultStyle1.BackColor = SystemColors.Window;
            defaultStyle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            defaultStyle1.ForeColor = SystemColors.ControlText;
            defaultStyle1.SelectionBackColor = Color.FromArgb(255, 238, 194);
            defaultStyle1.SelectionForeColor = SystemColors.ControlText;
            defaultStyle1.WrapMode = DataGridViewTriState.False;
            dataGridView1.DefaultCellStyle = defaultStyle1;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.EditMode = DataGridViewEditMode.EditProgrammatically;
            dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.GridColor = Color.Silver;
            dataGridView1.Location = new Point(0, 0);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            rowHeadersStyle1.Alignment = DataGridViewContentAlignment.MiddleRight;
            rowHeadersStyle1.BackColor = Color.Gainsboro;
            rowHeadersStyle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            rowHeadersStyle1.ForeColor = SystemColors.ControlText;
            rowHeadersStyle1.SelectionBackColor = Color.FromArgb(255, 238, 194);
            rowHeadersStyle1.SelectionForeColor = SystemColors.ControlText;
            rowHeadersStyle1.WrapMode = DataGridViewTriState.True;
            dataGridView1.RowHeadersDefaultCellStyle = rowHeadersStyle1;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.RowHeadersWidth = 50;
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsStyle1.SelectionBackColor = Color.FromArgb(255, 238, 194);
            rowsStyle1.SelectionForeColor = SystemColors.WindowText;
            dataGridView1.RowsDefaultCellStyle = rowsStyle1;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.ShowCellToolTips = false;
            dataGridView1.ShowEditingIcon = false;
            dataGridView1.ShowRowErrors = false;
            dataGridView1.Size = new Size(328, 215);
            dataGridView1.TabIndex = 7;
            // 
            // dataGridViewTextBoxColumn3
            // 
            timeStyle1.Alignment = DataGridViewContentAlignment.MiddleRight;
            timeStyle1.Format = "t";
            timeStyle1.NullValue = null;
            dataGridViewTextBoxColumn3.DefaultCellStyle = timeStyle1;
            dataGridViewTextBoxColumn3.HeaderText = "Godzina";
            dataGridViewTextBoxColumn3.MaxInputLength = 5;
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewTextBoxColumn3.Width = 80;
            // 
            // dataGridViewImageColumn1
            // 
            imageStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            imageStyle1.NullValue = resources.GetObject("dataGridViewCellStyle32.NullValue");
            imageStyle1.Padding = new Padding(1, 1, 0, 0);
            dataGridViewImageColumn1.DefaultCellStyle = imageStyle1;
            dataGridViewImageColumn1.HeaderText = "CH1";
            dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            dataGridViewImageColumn1.ReadOnly = true;
            dataGridViewImageColumn1.Width = 30;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn4.FillWeight = 50f;
            dataGridViewTextBoxColumn4.HeaderText = "Zdarzenie";
            dataGridViewTextBoxColumn4.MinimumWidth = 80;
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.Resizable = DataGridViewTriState.False;
            dataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn1
            // 
            timeStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            timeStyle2.Format = "t";
            timeStyle2.NullValue = null;
            dataGridViewTextBoxColumn1.DefaultCellStyle = timeStyle2;
            dataGridViewTextBoxColumn1.HeaderText = "Godzina";
            dataGridViewTextBoxColumn1.MaxInputLength = 5;
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewTextBoxColumn1.Width = 80;
            // 
            // dataGridViewImageColumn2
            // 
            imageStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            imageStyle2.NullValue = resources.GetObject("dataGridViewCellStyle39.NullValue");
            imageStyle2.Padding = new Padding(1, 1, 0, 0);
            dataGridViewImageColumn2.DefaultCellStyle = imageStyle2;
            dataGridViewImageColumn2.HeaderText = "CH2";
            dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            dataGridViewImageColumn2.ReadOnly = true;
            dataGridViewImageColumn2.Width = 30;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn2.FillWeight = 50f;
            dataGridViewTextBoxColumn2.HeaderText = "Zdarzenie";
            dataGridViewTextBoxColumn2.MinimumWidth = 80;
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.False;
            dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // FormCallendar
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(215, 221, 232);
            this.ClientSize = new Size(872, 239);
            this.Controls.Add(textBox2);
            this.Controls.Add(textBox1);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(splitContainer1);
            this.Controls.Add(monthCalendar1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "FormCallendar";
            this.Text = "Kalendarz";
            this.FormClosing += new FormClosingEventHandler(FormCallendar_FormClosing);
            this.Load += new EventHandler(FormCallendar_Load);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)dataGridView2).EndInit();
            ((ISupportInitialize)dataGridView1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Starts at DateTime.MinValue, so the first DateChanged always rebuilds. Load does not set
        /// it.
        /// </summary>
        DateTime lastDate = new DateTime();
        /// <summary>
        /// The device must be non-null, and its ChannelCollection must hold at least two entries,
        /// because indexes 0 and 1 are read here and in every refresh.
        /// </summary>
        public FormCallendar(WELTERIX.Devices.AstroA02.WELTERIXAstroA02Device device)
        {
            InitializeComponent();
            this.device = device;
            // A disabled channel's grid is disabled and its half of the split container collapsed,
            // so only enabled channels take space.
            dataGridView1.Enabled = device.ChannelCollection[0].Enabled;
            splitContainer1.Panel1Collapsed = !device.ChannelCollection[0].Enabled;

            dataGridView2.Enabled = device.ChannelCollection[1].Enabled;
            // A SplitContainer cannot collapse both panels. If both channels are disabled,
            // collapsing Panel2 shows Panel1 again, with its grid still disabled.
            splitContainer1.Panel2Collapsed = !device.ChannelCollection[1].Enabled;
        }

        /// <summary>
        /// Maps a command type to the Polish text shown in a grid's third column. It reads no
        /// state, so it can be called for any command.
        /// </summary>
        string GetDescription(AstroCommandType type)
        {
            switch (type)
            {
                case AstroCommandType.BreakBegin:
                    return "Początek przerwy nocnej";
                case AstroCommandType.BreakEnd:
                    return "Koniec przerwy nocnej";
                case AstroCommandType.DayBegin: 
                    return "Początek dnia";
                case AstroCommandType.DayEnd:
                    return "Koniec dnia";
                case AstroCommandType.DHOption:
                    return "Zdarzenie związane z opcją DH - day holiday";
                case AstroCommandType.HDOption:
                    return "Zdarzenie związane z opcją HD - holiday day";
                case AstroCommandType.None:
                    return "Brak zdarzenia";
                case AstroCommandType.OnceBegin:
                    return "Początek rozkazu jednorazowego";
                case AstroCommandType.OnceEnd:
                    return "Koniec rozkazu jednorazowego";
                case AstroCommandType.Sunrise:
                    return "Wschód słońca (wraz z koretką wschodu)";
                case AstroCommandType.Sunset:
                    return "Zachód słońca (wraz z koretką zachodu)";
                case AstroCommandType.TimeChange:
                    return "Zmiana czasu";
                default:
                    // Reached for any command type not listed above.
                    return "Zdarzenie, które nie powinno się pojawić";
            }
        }

        /// <summary>
        /// The date is only passed to NewGetCommand. The rows shown are filtered by the calendar's
        /// current selection, so callers pass that selection to keep the two in step.
        /// </summary>
        void UpdateTables(DateTime date)
        {
            // Both grids are cleared first, so repeated calls from date or device changes replace
            // rows instead of adding to them.
            dataGridView1.Rows.Clear();
            dataGridView2.Rows.Clear();

            // Both channels' command lists are fetched up front; each list then gets the channel's
            // one-time command only while the channel and the command are enabled.
            WELTERIXAstroCommandCollection commands1 = device.ChannelCollection[0].NewGetCommand(date);
            // Channel 1's list is fetched even when that channel is disabled, so its grid is
            // filled but stays disabled or hidden.
            WELTERIXAstroCommandCollection commands2 = device.ChannelCollection[1].NewGetCommand(date);

            if (device.ChannelCollection[0] != null && device.ChannelCollection[0].Enabled && device.ChannelCollection[0].OnceCommand.Enabled)
            {
                RelayAction currState = RelayAction.Off;
                if (device.ChannelCollection[0].OnceCommand.ChannelState == RelayState.On)
                {
                    currState = RelayAction.On;
                }
                else
                {
                    currState = RelayAction.Off;
                }

                // The channel's one-off override covers the span [start, start + period).
                DateTime start = device.ChannelCollection[0].OnceCommand.Date;
                TimeSpan period = device.ChannelCollection[0].OnceCommand.Period;
                // The override's relay action: On when the override's state is On, otherwise Off.
                RelayAction relayAction = device.ChannelCollection[0].OnceCommand.ChannelState == RelayState.On ? RelayAction.On : RelayAction.Off;
                // Index of the last executable command before the boundary being searched. It
                // stays 0 if none comes earlier, so the first command is compared instead.
                int last = 0;

                // The list must be in date order here. The start marker is added only when some
                // command falls at or after start; otherwise nothing is added.
                for (int i = 0; i < commands1.Count; i++)
                {
                    // Example: executable commands at 06:00 On and 18:00 Off, with an Off override
                    // from 12:00 for 2 hours. The 06:00 command sets last to 0. At 18:00 the start
                    // marker is added, and it is executable because On differs from Off.
                    if (commands1[i].Date < start)
                    {
                        if (commands1[i].Executable)
                        {
                            last = i;
                        }
                    }
                    else
                    {
                        WELTERIXAstroCommand onceCommand = new WELTERIXAstroCommand(start, relayAction, AstroCommandType.OnceBegin, CommandPriority.High);
                        // The start marker is executable only when the last executable command
                        // before start leaves the relay in another state than the override's.
                        onceCommand.Executable = commands1[last].On != relayAction;
                        // New markers go to the end of the list, so the list is out of order until
                        // the Sort below.
                        commands1.Add(onceCommand);
                        // Resets last so the stop search below starts again from the first
                        // command.
                        last = 0;
                        break;
                    }
                }

                // This searches for the stop boundary. The start marker just appended sits at the
                // end and is reached only if no earlier command is at or after start + period.
                for (int i = 0; i < commands1.Count; i++)
                {
                    // Continuing the example, the boundary is 14:00. Last stays 0, and at 18:00 a
                    // stop marker with action On is added, executable because the 06:00 command's
                    // On differs from Off. With an On override instead, neither marker would be
                    // executable, since the relay is already on.
                    if (commands1[i].Date < start.Add(period))
                    {
                        if (commands1[i].Executable)
                        {
                            last = i;
                        }
                    }
                    else
                    {
                        // The stop marker takes the action opposite to the override, e.g. an ON
                        // override ends with OFF.
                        currState = relayAction == RelayAction.On ? RelayAction.Off : RelayAction.On;
                        WELTERIXAstroCommand onceCommand = new WELTERIXAstroCommand(start.Add(period), currState, AstroCommandType.OnceEnd, CommandPriority.High);
                        // The stop marker is executable only when the last executable command
                        // before the span's end leaves the relay in another state than the
                        // override's.
                        onceCommand.Executable = !(commands1[last].On == relayAction);
                        commands1.Add(onceCommand);
                        break;
                    }
                }
                // Schedule events inside the override span are hidden. The override's own start
                // and stop markers are kept.
                for (int i = 0; i < commands1.Count; i++)
                {
                    WELTERIXAstroCommand writtenCommand = commands1[i];
                    // The span is half-open, so a schedule command exactly at start + period stays
                    // executable and visible.
                    if (writtenCommand.Date >= start && writtenCommand.Date < start.Add(period))
                        if (writtenCommand.CommandType != AstroCommandType.OnceBegin)
                            if (writtenCommand.CommandType != AstroCommandType.OnceEnd)
                            {
                                // This changes the command objects in the fetched collection. The
                                // grid filter hides them because Executable is false.
                                commands1[i].Executable = false;
                            }
                }
                // Restores date order after the appends, so rows are listed chronologically.
                commands1.Sort();
            }

            
            // This repeats the channel 0 merge for channel index 1 with commands2, so a change to
            // the merge rules must be made in both blocks.
            if (device.ChannelCollection[1] != null && device.ChannelCollection[1].Enabled && device.ChannelCollection[1].OnceCommand.Enabled)
            {
                RelayAction currState = RelayAction.Off;
                if (device.ChannelCollection[1].OnceCommand.ChannelState == RelayState.On)
                {
                    currState = RelayAction.On;
                }
                else
                {
                    currState = RelayAction.Off;
                }

                DateTime start = device.ChannelCollection[1].OnceCommand.Date;
                TimeSpan period = device.ChannelCollection[1].OnceCommand.Period;
                RelayAction relayAction = device.ChannelCollection[1].OnceCommand.ChannelState == RelayState.On ? RelayAction.On : RelayAction.Off;
                int last = 0;

                for (int i = 0; i < commands2.Count; i++)
                {
                    if (commands2[i].Date < start)
                    {
                        if (commands2[i].Executable)
                        {
                            last = i;
                        }
                    }
                    else
                    {
                        WELTERIXAstroCommand onceCommand = new WELTERIXAstroCommand(start, relayAction, AstroCommandType.OnceBegin, CommandPriority.High);
                        onceCommand.Executable = commands2[last].On != relayAction;
                        commands2.Add(onceCommand);
                        last = 0;
                        break;
                    }
                }

                for (int i = 0; i < commands2.Count; i++)
                {
                    if (commands2[i].Date < start.Add(period))
                    {
                        if (commands2[i].Executable)
                        {
                            last = i;
                        }
                    }
                    else
                    {
                        currState = relayAction == RelayAction.On ? RelayAction.Off : RelayAction.On;
                        WELTERIXAstroCommand onceCommand = new WELTERIXAstroCommand(start.Add(period), currState, AstroCommandType.OnceEnd, CommandPriority.High);
                        onceCommand.Executable = !(commands2[last].On == relayAction);
                        commands2.Add(onceCommand);
                        break;
                    }
                }
                for (int i = 0; i < commands2.Count; i++)
                {
                    WELTERIXAstroCommand writtenCommand = commands2[i];
                    if (writtenCommand.Date >= start && writtenCommand.Date < start.Add(period))
                        if (writtenCommand.CommandType != AstroCommandType.OnceBegin)
                            if (writtenCommand.CommandType != AstroCommandType.OnceEnd)
                            {
                                commands2[i].Executable = false;
                            }
                }
                commands2.Sort();
            }

            // Rows are appended in list order. That is date order after the Sort when an override
            // was merged, and otherwise the order NewGetCommand returned.
            foreach (WELTERIXAstroCommand item in commands1)
            {
                // Only executable commands within the selected day are shown. MaxSelectionCount is
                // 1, so the range runs from SelectionStart to the next midnight.
                if (item.Executable && monthCalendar1.SelectionStart <= item.Date && item.Date < (monthCalendar1.SelectionEnd.AddDays(1)))
                {
                    // Rows.Add() returns the index of the new row, which addresses its cells
                    // below.
                    int i = dataGridView1.Rows.Add();
                    // The cell receives a string, e.g. "18:42:00", so the column's "t" format does
                    // not apply.
                    dataGridView1[0, i].Value = item.Date.TimeOfDay.ToString();
                    // Image 1 is ChannelOn and image 0 is ChannelOff, matching the SetKeyName
                    // order.
                    dataGridView1[1, i].Value = imageList1.Images[item.On == RelayAction.On ? 1 : 0];
                    dataGridView1[2, i].Value = GetDescription(item.CommandType);
                }
            }
            // Fills channel 1's grid with the same filter and column layout as channel 0.
            foreach (WELTERIXAstroCommand item in commands2)
            {
                if (item.Executable && monthCalendar1.SelectionStart <= item.Date && item.Date < (monthCalendar1.SelectionEnd.AddDays(1)))
                {
                    int i = dataGridView2.Rows.Add();
                    dataGridView2[0, i].Value = item.Date.TimeOfDay.ToString();
                    dataGridView2[1, i].Value = imageList1.Images[item.On == RelayAction.On ? 1 : 0];
                    dataGridView2[2, i].Value = GetDescription(item.CommandType);
                }
            }
        }

        /// <summary>
        /// e.Start is the selected day, since the calendar allows only a single-day selection.
        /// </summary>
        void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
            // The tables and sun times are rebuilt only when the selected start date differs from
            // the last one handled.
            if (lastDate != e.Start)
            {
                lastDate = e.Start;
                UpdateTables(e.Start);
                // Unlike device_Changed, a new day also refreshes the sunrise and sunset boxes.
                textBox1.Text = device.Sunrise(e.Start).ToString();
                textBox2.Text = device.Sunset(e.Start).ToString();
            }
        }        

        void FormCallendar_Load(object sender, EventArgs e)
        {
            // The subscription is made on Load and removed on FormClosing. This keeps the device
            // from calling into a closed form.
            device.Changed += new EventHandler(device_Changed);
            // Fills the grids and the sun times for the calendar's initial selection before the
            // user picks a day.
            UpdateTables(monthCalendar1.SelectionStart);
            textBox1.Text = device.Sunrise(monthCalendar1.SelectionStart).ToString();
            textBox2.Text = device.Sunset(monthCalendar1.SelectionStart).ToString();
        }

        /// <summary>
        /// Only the tables are rebuilt here, for the currently selected day.
        /// </summary>
        void device_Changed(object sender, EventArgs e)
        {
            // Passes the calendar selection, so the rebuilt tables show the same day as the last
            // Load or DateChanged.
            UpdateTables(monthCalendar1.SelectionStart);
        }

        void FormCallendar_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A new delegate with the same target and method removes the handler added in Load.
            device.Changed -= new EventHandler(device_Changed);
        }
    }
}
