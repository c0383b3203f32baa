/*
 * Lets the user edit the program's global settings in Program.GSettings through a dialog whose
 * tree of four nodes picks which panel panelManager1 shows. The constructor links nodes to panels,
 * lists the holiday XML files and locks the connection controls while the programmer is connected.
 * FormSettings_Load then copies the stored settings into the controls. buttonChange_Click writes
 * them back, saves them, and offers to exit only when a connection setting really changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElraRen.Properties;
using System.IO.Ports;
using System.Xml;
using System.IO;

namespace ElraRen.Forms
{
    public partial class FormSettings : Form
    {
        /// <summary>
        /// Read once in the constructor; buttonChange_Click uses the same value, so connection
        /// settings are neither editable nor written while a connection is open.
        /// </summary>
        private bool connected;

        public FormSettings()
        {
            InitializeComponent();

            // W tym miejscu przypisuję wskaźniki do paneli do wartości pola Tag dla poszczególnych elementów TreeView1

            treeView1.Nodes[0].Tag = ManagedPanelLanguage;
            treeView1.Nodes[1].Tag = ManagedPanelHolidays;
            treeView1.Nodes[2].Tag = ManagedPanelConnection;
            treeView1.Nodes[3].Tag = ManagedPanelSecurity;

            // Wczytanie dostępnych plików z listą świąt

            foreach (string fileName in Directory.GetFiles(Path.Combine(Application.StartupPath, Properties.Settings.Default.ApplicationHolidayPahtName), "*.xml"))
            {
                // Only the bare name is listed, and ".xml" is appended again when the file is read
                // or saved, so each entry must match a file in that folder.
                comboBoxHolidayFile.Items.Add(Path.GetFileNameWithoutExtension(fileName));
            }

            treeView1.SelectedNode = treeView1.Nodes[0];

            // Logika aktywowania i blokowania ustawień połączenia w zależności od stanu połączenia z programatorem

            connected = Program.RemoteControl != null && Program.RemoteControl.IsConnected;

            // Disabling panelManager2 also disables the port combo box inside it.
            radioButtonConnectionCom.Enabled = !connected;
            radioButtonConnectionUsb.Enabled = !connected;
            panelManager2.Enabled = !connected;

            labelConnectionWarning.Visible = connected;
            pictureBoxConnectionImage.Visible = connected;
        }

        private void FormSettings_Load(object sender, EventArgs e)
        {
            // Załadowanie do interfejsu danych

            comboBoxLanguage.SelectedIndex = 0; // Język polski zawsze działa
            // On a DropDownList, setting Text selects a matching item, if one is listed. That
            // fires comboBoxHolidayFile_SelectedIndexChanged, which loads the file info.
            comboBoxHolidayFile.Text = Path.GetFileNameWithoutExtension(Program.GSettings.HolidayFilename);

            // The two radio buttons share a group, so checking one unchecks the other: if both
            // flags are true, COM is checked and then USB replaces it; if both are false, neither
            // stays checked.
            radioButtonConnectionCom.Checked = Program.GSettings.RS232Enable;
            radioButtonConnectionUsb.Checked = Program.GSettings.USBEnable;

            label10.Text = Program.GSettings.RS232PortName;

            // Lists only the ports present now; if the saved name is not among them, SelectedIndex
            // stays -1 and buttonChange_Click stores the fixed name instead.
            comboBoxComPort.Items.AddRange(SerialPort.GetPortNames());
            comboBoxComPort.SelectedItem = Program.GSettings.RS232PortName;


            radioButtonAskPassword.Checked = Program.GSettings.AskPasswordIfSecured;
            // radioButtonUseSavedPassword_CheckedChanged fires only if this actually checks it, so
            // when asking is chosen the password controls keep their designer-disabled state.
            radioButtonUseSavedPassword.Checked = !radioButtonAskPassword.Checked;
            textBoxPassword.Text = Program.GSettings.DefaultPassword;
            // Set after the text, so when UseEmptyPassword is true the handler clears the password
            // just loaded.
            checkBoxUseNullPassword.Checked = Program.GSettings.UseEmptyPassword;
        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            bool comms_change = false;

            // With no file chosen, the previously saved holiday file name is kept.
            if (comboBoxHolidayFile.SelectedItem != null)
            {
                Program.GSettings.HolidayFilename = comboBoxHolidayFile.SelectedItem.ToString() + ".xml";
            }

            Program.GSettings.AskPasswordIfSecured = radioButtonAskPassword.Checked;
            Program.GSettings.DefaultPassword = textBoxPassword.Text;
            Program.GSettings.UseEmptyPassword = checkBoxUseNullPassword.Checked;

            // Connection settings are compared with their old values, for example COM3 changed to
            // COM4 with COM still chosen sets comms_change.
            if (!connected)
            {
                bool old_rs = Program.GSettings.RS232Enable;
                bool old_usb = Program.GSettings.USBEnable;
                string old_port_name = Program.GSettings.RS232PortName;

                Program.GSettings.RS232Enable = radioButtonConnectionCom.Checked;
                Program.GSettings.USBEnable = radioButtonConnectionUsb.Checked;

                if (comboBoxComPort.SelectedIndex >= 0)
                {
                    Program.GSettings.RS232PortName = comboBoxComPort.SelectedItem.ToString();
                }
                else
                {
                    Program.GSettings.RS232PortName = "Brak";
                }

                if ((Program.GSettings.RS232Enable != old_rs) ||
                    (Program.GSettings.USBEnable != old_usb) ||
                    (Program.GSettings.RS232PortName != old_port_name))
                {
                    comms_change = true;
                }
            }

            // Saved before the prompt, so exiting keeps the new settings.
            Program.GSettings.Save();

            if (comms_change)
            {
                if (MessageBox.Show("Wprowadzono zmiany, które wpływają na komunikację z programatorem.\nNowe ustawienia będą zastosowane przy kolejnym uruchomieniu programu.\nZakończyć działanie aplikacji?",
                    "Informacja", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    Application.Exit();
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Relies on every node's Tag holding the ManagedPanel assigned in the constructor.
            panelManager1.SelectedPanel = (Controls.ManagedPanel)e.Node.Tag;
        }

        private void radioButtonConnectionCom_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonConnectionCom.Checked)
            {
                panelManager2.SelectedPanel = ManagedPanelConnectionCom;
            }
        }

        private void radioButtonConnectionUsb_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonConnectionUsb.Checked)
            {
                panelManager2.SelectedPanel = ManagedPanelConnectionUsb;
            }
        }

        private void radioButtonUseSavedPassword_CheckedChanged(object sender, EventArgs e)
        {
            // The text box is enabled only when the saved password is chosen and the empty
            // password is not.
            textBoxPassword.Enabled = radioButtonUseSavedPassword.Checked & !checkBoxUseNullPassword.Checked;
            labelPassword.Enabled = radioButtonUseSavedPassword.Checked;
            checkBoxUseNullPassword.Enabled = radioButtonUseSavedPassword.Checked;
        }

        private void checkBoxUseNullPassword_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking re-enables the text box, but the text cleared earlier is not restored.
            textBoxPassword.Enabled = !checkBoxUseNullPassword.Checked;
            if (checkBoxUseNullPassword.Checked)
                textBoxPassword.Text = string.Empty;
        }

        private void comboBoxHolidayFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Application.StartupPath, Path.Combine(Properties.Settings.Default.ApplicationHolidayPahtName, comboBoxHolidayFile.Text + ".xml")));

            XmlNode node = doc.SelectSingleNode("/Database");

            // Attributes of the root Database element are read by position, the second for the
            // update label and the third for the language label, so their order in the file
            // matters.
            labelHolidayFileLastActualizationValue.Text = node.Attributes[1].Value;
            labelHolidayFileLanguageValue.Text = node.Attributes[2].Value;

        }

    }
}
