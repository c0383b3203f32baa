/*
 * Packs a remote control's capabilities into one signature byte and reads them back: bit 0 selects
 * VTC over WELTERIX type, bit 1 RS232, bit 2 USB, bit 3 extended memory banks, bit 4 lighting, bit
 * 5 Bluetooth over infrared, and bit 6 peripherals. The constructor decodes a byte into six fields
 * and Sign rebuilds the byte from them, so a property changed in between shows up in Sign. Neither
 * the constructor nor Sign reads or writes bit 7.
 */
using System;

namespace WELTERIX.RemoteControl
{
    public struct Signature
    {
        private const byte CIBit7 = 0b10000000;
        private const byte CIBit6 = 0b01000000;
        private const byte CIBit5 = 0b00100000;
        private const byte CIBit4 = 0b00010000;
        private const byte CIBit3 = 0b00001000;
        private const byte CIBit2 = 0b00000100;
        private const byte CIBit1 = 0b00000010;
        private const byte CIBit0 = 0b00000001;

        PcInterface pcInterface;
        WelterixInterface welterixInterface;
        RemoteControlType type;
        Peripherals peripherals;
        Lighting lighting;
        MemoryBanks memoryBanks;

        /// <summary>
        /// USB and RS232 are flags, and both may be set. For example, 0b00100101 gives USB,
        /// Bluetooth, VTC and Standard memory banks.
        /// </summary>
        public Signature(byte Signature)
        {
            this.pcInterface = 0;
            if ((Signature & CIBit2) != 0)
            {
                this.pcInterface |= PcInterface.USB;
            };

            if ((Signature & CIBit1) != 0)
            {
                this.pcInterface |= PcInterface.RS232;
            }


            // Peripherals and Lighting are built by casting 0 or 1, while Sign tests them against
            // Peripherals.DCF and Lighting.Enabled, so a round trip keeps bits 6 and 4 only if
            // those members have the value 1.
            this.peripherals = (Peripherals)(((Signature & CIBit6) == 0) ? 0 : 1);
            this.welterixInterface = (((Signature & CIBit5) == 0) ? WelterixInterface.Infrared : WelterixInterface.Bluetooth);
            this.type = (((Signature & CIBit0) == 0) ? RemoteControlType.WELTERIX : RemoteControlType.VTC);
            this.lighting = (Lighting)(((Signature & CIBit4) == 0) ? 0 : 1);
            this.memoryBanks = (((Signature & CIBit3) == 0) ? MemoryBanks.Standard : MemoryBanks.Extended);
        }

        /// <summary>
        /// Computed from the current fields on every read, starting from zero and setting one bit
        /// per capability.
        /// </summary>
        public byte Sign
        {
            get
            {
                byte Result = 0;
                if ((pcInterface & PcInterface.USB) != 0)
                {
                    Result |= CIBit2;
                }

                if ((pcInterface & PcInterface.RS232) != 0)
                {
                    Result |= CIBit1;
                }

                if (this.peripherals == Peripherals.DCF) Result |= CIBit6;
                if (this.welterixInterface == WelterixInterface.Bluetooth) Result |= CIBit5;
                if (this.type == RemoteControlType.VTC) Result |= CIBit0;
                if (this.lighting == Lighting.Enabled) Result |= CIBit4;
                if (this.memoryBanks == MemoryBanks.Extended) Result |= CIBit3;
                return Result;
            }
        }

        public PcInterface CommunicationInterface
        {
            get { return this.pcInterface; }
            set { this.pcInterface = value; }
        }

        public WelterixInterface DeviceInterface
        {
            get { return this.welterixInterface; }
            set { this.welterixInterface = value; }
        }

        public RemoteControlType Type
        {
            get { return type; }
            set { this.type = value; }
        }

        public Peripherals Peripherals
        {
            get { return peripherals; }
            set { this.peripherals = value; }
        }

        public Lighting DeviceLighting
        {
            get { return lighting; }
            set { this.lighting = value; }
        }

        public MemoryBanks DeviceMemoryBanks
        {
            get { return this.memoryBanks; }
            set { this.memoryBanks = value; }
        }
    }
}
