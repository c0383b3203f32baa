// Stand-in for the WELTERIX programmer device, for running the program without the hardware.
// It answers the frames of WELTERIX.RemoteControl.WELTERIXProg on a serial port (one end of a
// pseudo-terminal pair made by socat): its signature, 16 file slots kept in a file of its own,
// and an optional password.
// Usage: mono ProgrammerStub.exe PORT [SLOTS_FILE] [PASSWORD]
using System;
using System.IO;
using System.Text;
using WELTERIX.RemoteControl;

namespace ProgrammerStub
{
	static class Program
	{
		const int Slots = 16;

		static void Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.WriteLine("Użycie: ProgrammerStub.exe PORT [PLIK_GNIAZD] [HASŁO]");
				return;
			}
			string slotsFile = args.Length > 1 ? args[1] : "programmer-slots.bin";
			string password = args.Length > 2 ? args[2] : null;
			int size = new DeviceFile().Size;
			byte[][] slots = new byte[Slots][];
			byte[] saved = File.Exists(slotsFile) ? File.ReadAllBytes(slotsFile) : null;
			for (int i = 0; i < Slots; i++)
			{
				slots[i] = new DeviceFile().GetArray();
				if (saved != null && saved.Length == Slots * size)
					Array.Copy(saved, i * size, slots[i], 0, size);
			}
			// RS232 and USB, standard memory.
			byte signature = new Signature(0x06).Sign;
			byte state = (byte)(State.PowerOK | State.Synchronized);

			SerialPortInterface port = new SerialPortInterface(args[0], 1000, 1000);
			port.Open();
			if (!port.IsOpen)
			{
				Console.WriteLine("Nie można otworzyć portu " + args[0]);
				return;
			}
			Console.WriteLine("Programator na porcie " + args[0] + (password == null ? ", bez hasła" : ", z hasłem"));
			bool unlocked = password == null;
			while (true)
			{
				byte command;
				byte[] data;
				Status status = WELTERIXProg.ReadFrame(port, out command, out data);
				if (status == Status.TimeOut)
					continue;
				if (status != Status.OK)
				{
					Console.WriteLine("Błędna ramka: " + status);
					continue;
				}
				byte[] answer;
				int slot = data.Length > 0 ? data[0] : -1;
				if (command == WELTERIXProg.Identify)
				{
					unlocked = password == null;
					answer = new byte[] { 0, signature, state, (byte)(password == null ? 0 : 1) };
				}
				else if (command == WELTERIXProg.Password)
				{
					unlocked = Encoding.ASCII.GetString(data) == password;
					answer = new byte[] { (byte)(unlocked ? 0 : 1) };
				}
				else if (!unlocked)
					answer = new byte[] { 1 };
				else if (slot < 0 || slot >= Slots)
					answer = new byte[] { 2 };
				else if (command == WELTERIXProg.Header || command == WELTERIXProg.ReadSlot)
				{
					int length = command == WELTERIXProg.Header ? DeviceFile.HeaderSize : size;
					answer = new byte[length + 1];
					Array.Copy(slots[slot], 0, answer, 1, length);
				}
				else if (command == WELTERIXProg.WriteSlot && data.Length == size + 1)
				{
					Array.Copy(data, 1, slots[slot], 0, size);
					using (FileStream file = File.Create(slotsFile))
						foreach (byte[] s in slots)
							file.Write(s, 0, size);
					answer = new byte[] { 0 };
				}
				else
					answer = new byte[] { 2 };
				Console.WriteLine("Rozkaz " + (char)command + (slot >= 0 ? " " + slot : "") + ": " + (answer[0] == 0 ? "wykonany" : answer[0] == 1 ? "zabezpieczony hasłem" : "odrzucony"));
				port.Transmit(WELTERIXProg.BuildFrame(command, answer));
			}
		}
	}
}
