/*
 * Tests WELTERIXProg over serial links made from socat pseudo-terminals. PtyPair starts socat with
 * two raw ptys linked into a new folder and waits for the links to appear. ProgrammerStand also
 * runs ProgrammerStub.exe under mono on the device end, with a slot file and the password "tajne".
 * IClassFixture shares one stand across ProgrammerTests, so slot contents carry over between its
 * tests. ProgrammerLinkTests use a bare pair, where the test itself writes the device's answer, to
 * get a timeout and a CRC error, and also try a missing port and USB.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using WELTERIX.Devices;
using WELTERIX.RemoteControl;
using Xunit;

namespace ElraRen.Tests
{
    /// <summary>
    /// A pseudo-terminal pair made by socat: the program's end and the programmer's end.
    /// </summary>
    public sealed class PtyPair : IDisposable
    {
        readonly Process socat;
        /// <summary>
        /// The field initializer runs before the constructor, so the folder exists before socat
        /// makes its links in it.
        /// </summary>
        public readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        public string ProgramEnd { get { return Path.Combine(Folder, "program"); } }
        public string DeviceEnd { get { return Path.Combine(Folder, "device"); } }

        public PtyPair()
        {
            // raw and echo=0 pass bytes through unchanged and keep them from being echoed back to
            // the sender.
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + ProgramEnd + " pty,raw,echo=0,link=" + DeviceEnd) { UseShellExecute = false });
            // Waits up to 50 × 100 ms. If the links never appear the constructor still returns,
            // and opening the port fails later.
            for (int i = 0; i < 50 && !(File.Exists(ProgramEnd) && File.Exists(DeviceEnd)); i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            if (!socat.HasExited) socat.Kill();
        }
    }

    public sealed class ProgrammerStand : IDisposable
    {
        public readonly PtyPair Pty = new PtyPair();
        readonly Process stub;

        public ProgrammerStand()
        {
            // The stub gets the device end, a slots.bin file inside the pty folder and the
            // password "tajne", which PasswordFileWriteAndReadBack connects with.
            stub = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProgrammerStub.exe") + "\" \"" + Pty.DeviceEnd + "\" \"" + Path.Combine(Pty.Folder, "slots.bin") + "\" tajne") { UseShellExecute = false, RedirectStandardOutput = true });
            // The stand-in says so when it listens.
            stub.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // The stub is stopped first and socat after it; each is killed only if still running.
            if (!stub.HasExited) stub.Kill();
            Pty.Dispose();
        }
    }

    public class ProgrammerTests : IClassFixture<ProgrammerStand>
    {
        readonly ProgrammerStand stand;

        public ProgrammerTests(ProgrammerStand stand) { this.stand = stand; }

        /// <summary>
        /// Each call makes a new programmer on the program end of the shared pair.
        /// </summary>
        WELTERIXProg Programmer() { return new WELTERIXProg(new SerialPortInterface(stand.Pty.ProgramEnd, 2000, 2000)); }

        [Fact]
        public void PasswordFileWriteAndReadBack()
        {
            WELTERIXProg programmer = Programmer();
            // A wrong password gives Secured and leaves the link unconnected; a null from the
            // callback is reported as TerminatedByUser.
            Assert.Equal(Status.Secured, programmer.Connect(() => "zle"));
            Assert.False(programmer.IsConnected);
            Assert.Equal(Status.TerminatedByUser, programmer.Connect(() => null));

            Assert.Equal(Status.OK, programmer.Connect(() => "tajne"));
            Assert.True(programmer.IsConnected);
            Assert.Equal(PcInterface.RS232 | PcInterface.USB, programmer.Signature.CommunicationInterface);
            Assert.True((programmer.State & State.PowerOK) != 0);

            WELTERIX701 device = new WELTERIX701(1);
            TariffDeviceTests.Fill(device);
            DeviceFile file = new DeviceFile(device.DeviceType, "Bojler", device.Read());
            // Slot 3 is written and read back, and the two DeviceFile arrays must be identical.
            Assert.Equal(Status.OK, programmer.WriteFile(3, file));
            DeviceFile copy = new DeviceFile();
            Assert.Equal(Status.OK, programmer.ReadFile(3, copy));
            Assert.Equal(file.GetArray(), copy.GetArray());
            DeviceFileCollection files = new DeviceFileCollection(16);
            Assert.Equal(Status.OK, programmer.ReadFiles(files));
            Assert.Equal("Bojler", files[3].Name);
            Assert.Equal(DeviceType.WELTERIX701CH1, files[3].DeviceType);
            // Unwritten slot 4 reads as DeviceType.None.
            Assert.Equal(DeviceType.None, files[4].DeviceType);
            int told = 0;
            // The first handler throws, yet the second must still run once when files[3] is
            // assigned, so the event goes on past a failing handler without the exception reaching
            // the test.
            files.FileChanged += (s, e) => { throw new InvalidOperationException(); };
            files.FileChanged += (s, e) => told++;
            files[3] = copy;
            Assert.Equal(1, told);
            // In a 16-slot collection, slot 16 is one past the last index, and writing it must
            // give FrameError.
            Assert.Equal(Status.FrameError, programmer.WriteFile(16, file));
            programmer.Disconnect();
            Assert.False(programmer.IsConnected);
            // After Disconnect, ReadFiles must give NotConnected.
            Assert.Equal(Status.NotConnected, programmer.ReadFiles(files));
        }
    }

    public class ProgrammerLinkTests
    {
        [Fact]
        public void NothingAnsweringGivesTimeOutAndADamagedFrameACrcError()
        {
            using (PtyPair pty = new PtyPair())
            {
                WELTERIXProg programmer = new WELTERIXProg(new SerialPortInterface(pty.ProgramEnd, 500, 500));
                // Nothing answers on the device end, so Connect must run out its 500 timeouts and
                // give TimeOut.
                Assert.Equal(Status.TimeOut, programmer.Connect(() => ""));

                SerialPortInterface device = new SerialPortInterface(pty.DeviceEnd, 500, 500);
                device.Open();
                // The test acts as the device and builds an Identify answer frame itself.
                byte[] answer = WELTERIXProg.BuildFrame(WELTERIXProg.Identify, new byte[] { 0, 0x06, 0x20, 0 });
                // XOR with 0x55 changes the frame's last byte, so the checksum no longer matches
                // and Connect must give CRCError.
                answer[answer.Length - 1] ^= 0x55;
                Assert.Equal(Status.OK, device.Transmit(answer));
                Assert.Equal(Status.CRCError, programmer.Connect(() => ""));
                device.Close();
            }
            // A port path with no device behind it gives PortClosed, and USB with no device
            // attached gives NotFound.
            Assert.Equal(Status.PortClosed, new WELTERIXProg(new SerialPortInterface("/dev/brak", 100, 100)).Connect(() => ""));
            Assert.Equal(Status.NotFound, new WELTERIXProg(new UniversalSerialBusInterface(100)).Connect(() => ""));
        }
    }
}
