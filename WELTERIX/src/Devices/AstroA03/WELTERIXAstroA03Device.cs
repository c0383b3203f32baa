/*
 * Models a one- or two-channel astronomical switch that extends the A02 device with a mode of
 * operation, seasonal corrections and winter and summer night breaks. The constructor picks the
 * mode from the device type, subscribes to the mode's Changed event and fills the channel
 * collection, all inside one BeginModyfication/EndModyfication bracket. Read serialises the device
 * into a FileSize-byte image whose layout follows the current mode, while Write parses an image
 * whose layout follows DeviceType, so the two must agree; Reset keeps them paired. The protected
 * switch methods turn a date and channel into Command lists, which Switch gathers day by day over
 * a date range.
 */
using System;
using System.Collections.Generic;
using MathSet;
using WELTERIX.Devices.Astro;
using WELTERIX.Devices.AstroA02;

namespace WELTERIX.Devices.AstroA03
{
	/// <summary>
	/// Adds to the A02 device a ModeOfOpeartion object whose changes are forwarded through
	/// device_Changed, and narrows the channel collection to the A03 collection type.
	/// </summary>
	public class WELTERIXAstroA03Device : WELTERIXAstroA02Device
	{
		/// <summary>
		/// Backing field for ModeOfOperation; the constructor and the property setter keep the
		/// device_Changed handler attached to whichever instance it holds, so replace it only
		/// through the property.
		/// </summary>
		protected ModeOfOpeartion modeOfOperation;
	
		/// <summary>
		/// Internal parameterless constructor; its body sets neither modeOfOperation nor any
		/// channels, so members that read them depend on those being filled some other way.
		/// </summary>
		internal WELTERIXAstroA03Device()
		{
			
		}

		/// <summary>
		/// Builds a device for the given channel count and type; every property set below runs
		/// inside one modification bracket that is closed by EndModyfication(true) at the end.
		/// </summary>
		public WELTERIXAstroA03Device(int channels, DeviceType devType) : base()
		{
			((WELTERIX.Interfaces.ISupportValueModyfication)this).BeginModyfication();
			Name = @"welterix A03, welterix AP3";
			// Each new device starts from this fixed Localization, whose bytes follow
			// NightBreakDeactivation at the start of the memory image.
			Localization = new Localization(7, 5, 10, 12, new Geography.GPSArea(new Geography.GPSPosition(new Geography.GPSLongitude(14, 0, 0), new Geography.GPSLatitude(49, 0, 0)), new Geography.GPSLongitude(10, 0, 0), new Geography.GPSLatitude(6, 0, 0)));
			
			// The two LikeA02 types select the Standard mode and the two LikeA03 types the
			// Extended mode; this pairing is what lets Read, which chooses by mode, and Write,
			// which chooses by type, agree on the byte layout.
			switch (devType)
			{
				case DeviceType.TTCA03CH1LikeA02CH1:
				case DeviceType.TTCA03CH2LikeA02CH2:
					modeOfOperation = new ModeOfOpeartion(ModeOfOpeartion.Mode.Standard);
					break;
				case DeviceType.TTCA03CH1LikeA03CH1:
				case DeviceType.TTCA03CH2LikeA03CH2:
					modeOfOperation = new ModeOfOpeartion(ModeOfOpeartion.Mode.Extended);
					break;
			}
			// Forwards mode changes to device_Changed; the ModeOfOperation setter moves this
			// subscription whenever the object is replaced.
			modeOfOperation.Changed += new EventHandler(device_Changed);

			// Through the new ChannelCollection property this is stored in base.ChannelCollection,
			// which is what lets the property getter's cast to the A03 collection succeed.
			this.ChannelCollection = new WELTERIXAstroA03ChannelCollection();

			// Both valid counts add two channels: for one channel the second is created with
			// false, for two channels both get true. Any other count throws ArgumentException.
			switch (channels)
			{
				case 1:
					this.DeviceType = devType;
					// NumberOfChannels drives the channel switch in Read and the two-channel test
					// in Reset.
					this.NumberOfChannels = channels;
					this.Description = "Przełącznik astronomiczny jednokanałowy z przerwami nocnymi";
					// FileSize is both the image length Read allocates and the minimum length
					// Write accepts.
					this.FileSize = 62;
					this.ChannelCollection.Add(new WELTERIXAstroA03Channel(this, true));
					this.ChannelCollection.Add(new WELTERIXAstroA03Channel(this, false));
					break;
				case 2:
					this.DeviceType = devType;
					this.NumberOfChannels = channels;
					this.Description = "Przełącznik astronomiczny dwukanałowy z przerwami nocnymi";
					this.FileSize = 62;
					this.ChannelCollection.Add(new WELTERIXAstroA03Channel(this, true));
					this.ChannelCollection.Add(new WELTERIXAstroA03Channel(this, true));
					break;
				default:
					throw new ArgumentException("Number of channels must be equal 1 or 2");
			}

			// Created after the channels and before EndModyfication; both Read and Write put its
			// bytes first in the image.
			this.NightBreakDeactivation = new NightBreakDeactivation();
			((WELTERIX.Interfaces.ISupportValueModyfication)this).EndModyfication(true);
		}

		/// <summary>
		/// Obiekt zawierający dane na temat rodzaju pracy sterownika.
		/// </summary>
		public ModeOfOpeartion ModeOfOperation
		{
			get { return modeOfOperation; }
			set 
			{
				// Null is rejected with ArgumentNullException; assigning the current value does
				// nothing, while a different object moves the device_Changed subscription from the
				// old object to the new one and raises OnDeviceChanged once.
				if(value != null)
				{
					if (modeOfOperation != value)
					{
						// Removing with a freshly created delegate works because delegates for the
						// same method on the same target compare equal, so the old object stops
						// notifying this device.
						this.modeOfOperation.Changed -= new System.EventHandler(device_Changed);
						this.modeOfOperation = value;
						this.modeOfOperation.Changed += new System.EventHandler(device_Changed); 
						this.OnDeviceChanged(EventArgs.Empty); 
					}
				}
				else
					throw new ArgumentNullException("ModeOfOperation");
			}
		}
		
		/// <summary>
		/// Kolekcja kanałów sterownika.
		/// </summary>
		public new WELTERIXAstroA03ChannelCollection ChannelCollection
		{
			// The cast relies on base.ChannelCollection holding an A03 collection, as the
			// constructor sets; any other collection type stored through the base makes this
			// getter throw InvalidCastException.
			get { return (WELTERIXAstroA03ChannelCollection)base.ChannelCollection; }
			set { base.ChannelCollection = value; }
		}
		
		/// <summary>
		/// Resetuje sterownik, przywracając mu domyślną konfigurację.
		/// </summary>
		/// <param name="NotifyAfterReset"></param>
		public override void Reset(bool NotifyAfterReset)
		{
			((WELTERIX.Interfaces.ISupportValueModyfication)this).BeginModyfication();
			// The mode is reset before the base reset, so notifications raised by the base reset
			// already see the default mode; the device type follows it, since Write picks the
			// layout by type and Read by mode.
			modeOfOperation.Reset(true);
			// Only the channel count decides here, so both two-channel types become
			// TTCA03CH2LikeA02CH2 and both one-channel types TTCA03CH1LikeA02CH1.
			DeviceType = NumberOfChannels == 2 ? DeviceType.TTCA03CH2LikeA02CH2 : DeviceType.TTCA03CH1LikeA02CH1;
			base.Reset(NotifyAfterReset);	
		}
		
		/// <summary>
		/// Pobiera ustawienia ze sterownika i zapisuje je w tablicy typu byte[].
		/// </summary>
		/// <returns></returns>
		public override byte[] Read()
		{
			// Every byte starts as EmptyMemorySpace, so any bytes past the last copied field keep
			// that filler value instead of zero.
			byte[] array = new byte[this.FileSize];
			
			for (int i = 0; i < this.FileSize; i++)
			{	
				array[i] = WELTERIXDevice.EmptyMemorySpace;
			}

			// index is the write offset and grows by each field's Size; elementSize is assigned
			// inside each Array.Copy call so the same value sets both the copy length and the next
			// offset.
			int index = 0;
			int elementSize = 0;

			// Layout: NightBreakDeactivation, Localization, then per channel either two
			// corrections and one night break (Standard) or two seasonal corrections plus winter
			// and summer night breaks (Extended), channel 0 before channel 1. A NumberOfChannels
			// other than 1 or 2 copies nothing and returns the filler-only array.
			switch (modeOfOperation.OperationMode)
			{	
			/*
			 * Odnośnie sposobu kopiowania tablicy bajtów.
			 * Należy pierw skopiować wszystkie obiekty do całościowej tablicy,
			 * Ustalić miejsce końca jednego obiektu i początku drugiego,
			 * A potem wskazać kolejny obiekt
			 * (jak na strich A03 pod insertem 1.0 - on jest scalony ze wszystkich mniejszych tablic)
			 * 
			 * Potem trzeba to wszystko we właściwy sposób rozłożyć do tablic,
			 * mających te same długości, jak obiekty, które kopiujemy
			 * W takich tablicach będą zawarte dane (dzieki temu wartosc 0xFF
			 * zostanie zapisana).
			 * 
			 * Stąd po wczytaniu bajtów z pliku,
			 * trzeba zamienić je na właściwą formę (np. datę).
			 * 
			 * Wszystko jest po to,
			 * Żeby uniknąć nieprawidłowych wartosci w przypadku braku odpowiedniej informacji wczytanej z pliku.
			 */
					
				case ModeOfOpeartion.Mode.Standard:
					
					switch (this.NumberOfChannels)
					{
						case 1:
							Array.Copy(NightBreakDeactivation.GetArray(), 0, array, index, elementSize = NightBreakDeactivation.Size);
							index += elementSize;
							
							// Localization starts right after NightBreakDeactivation, at offset
							// NightBreakDeactivation.Size.
							Array.Copy(Localization.GetArray(), 0, array, index, elementSize = Localization.Size);
							index += elementSize;
							
							// The one-channel layout reads only ChannelCollection[0]; the second
							// channel the constructor creates is not written.
							Array.Copy(ChannelCollection[0].SunriseCorrection.GetArray(), 0, array, index, elementSize = ChannelCollection[0].SunriseCorrection.Size);
							index += elementSize;
							
							Array.Copy(ChannelCollection[0].SunsetCorrection.GetArray(), 0, array, index, elementSize = ChannelCollection[0].SunsetCorrection.Size);
							index += elementSize;
							
							Array.Copy(ChannelCollection[0].NightBreak.GetArray(), 0, array, index, elementSize = ChannelCollection[0].NightBreak.Size);
							index += elementSize;
						break;

						case 2:
							Array.Copy(NightBreakDeactivation.GetArray(), 0, array, index, elementSize = NightBreakDeactivation.Size);
							index += elementSize;
							
							Array.Copy(Localization.GetArray(), 0, array, index, elementSize = Localization.Size);
							index += elementSize;

							Array.Copy(ChannelCollection[0].SunriseCorrection.GetArray(), 0, array, index, elementSize = ChannelCollection[0].SunriseCorrection.Size);
							index += elementSize;
							Array.Copy(ChannelCollection[0].SunsetCorrection.GetArray(), 0, array, index, elementSize = ChannelCollection[0].SunsetCorrection.Size);
							index += elementSize;
							Array.Copy(ChannelCollection[0].NightBreak.GetArray(), 0, array, index, elementSize = ChannelCollection[0].NightBreak.Size);
							index += elementSize;
							
							// Channel 1's fields follow all of channel 0's, in the same order.
							Array.Copy(ChannelCollection[1].SunriseCorrection.GetArray(), 0, array, index, elementSize = ChannelCollection[1].SunriseCorrection.Size);
							index += elementSize;
							Array.Copy(ChannelCollection[1].SunsetCorrection.GetArray(), 0, array, index, elementSize = ChannelCollection[1].SunsetCorrection.Size);
							index += elementSize;
							Array.Copy(ChannelCollection[1].NightBreak.GetArray(), 0, array, index, elementSize = ChannelCollection[1].NightBreak.Size);
							index += elementSize;
						break;
					}
					break;
				case ModeOfOpeartion.Mode.Extended:
						
					switch (this.NumberOfChannels)
					{
						case 1:
							Array.Copy(NightBreakDeactivation.GetArray(), 0, array, index, elementSize = NightBreakDeactivation.Size);
							index += elementSize;

							Array.Copy(Localization.GetArray(), 0, array, index, elementSize = Localization.Size);
							index += elementSize;

							// Extended mode writes the seasonal fields in place of the Standard
							// corrections and single NightBreak; Write reads them in this order
							// for the LikeA03 types.
							Array.Copy(ChannelCollection[0].SunriseSeasonCorrection.GetArray(), 0, array, index, elementSize = ChannelCollection[0].SunriseSeasonCorrection.Size);
							index += elementSize;
							Array.Copy(ChannelCollection[0].SunsetSeasonCorrection.GetArray(), 0, array, index, elementSize = ChannelCollection[0].SunriseSeasonCorrection.Size);
							index += elementSize;
							Array.Copy(ChannelCollection[0].NightBreakWinter.GetArray(), 0, array, index, elementSize = ChannelCollection[0].NightBreakWinter.Size);
							index += elementSize;
							Array.Copy(ChannelCollection[0].NightBreakSummer.GetArray(), 0, array, index, elementSize = ChannelCollection[0].NightBreakSummer.Size);
							index += elementSize;
						break;

						case 2:
							Array.Copy(NightBreakDeactivation.GetArray(), 0, array, index, elementSize = NightBreakDeactivation.Size);
							index += elementSize;

							Array.Copy(Localization.GetArray(), 0, array, index, elementSize = Localization.Size);
							index += elementSize;

							Array.Copy(ChannelCollection[0].SunriseSeasonCorrection.GetArray(), 0, array, index, elementSize = ChannelCollection[0].SunriseSeasonCorrection.Size);
							index += elementSize;
							Array.Copy(ChannelCollection[0].SunsetSeasonCorrection.GetArray(), 0, array, index, elementSize = ChannelCollection[0].SunriseSeasonCorrection.Size);
							index += elementSize;
							Array.Copy(ChannelCollection[0].NightBreakWinter.GetArray(), 0, array, index, elementSize = ChannelCollection[0].NightBreakWinter.Size);
							index += elementSize;
							Array.Copy(ChannelCollection[0].NightBreakSummer.GetArray(), 0, array, index, elementSize = ChannelCollection[0].NightBreakSummer.Size);
							index += elementSize;
							
							Array.Copy(ChannelCollection[1].SunriseSeasonCorrection.GetArray(), 0, array, index, elementSize = ChannelCollection[1].SunriseSeasonCorrection.Size);
							index += elementSize;
							Array.Copy(ChannelCollection[1].SunsetSeasonCorrection.GetArray(), 0, array, index, elementSize = ChannelCollection[1].SunriseSeasonCorrection.Size);
							index += elementSize;
							Array.Copy(ChannelCollection[1].NightBreakWinter.GetArray(), 0, array, index, elementSize = ChannelCollection[1].NightBreakWinter.Size);
							index += elementSize;
							Array.Copy(ChannelCollection[1].NightBreakSummer.GetArray(), 0, array, index, elementSize = ChannelCollection[1].NightBreakSummer.Size);
							index += elementSize;
						break;
					}
					break;
			}
			// The result always has length FileSize; Array.Copy throws ArgumentException if the
			// copied fields together run past it.
			return array;
		}
		
		/// <summary>
		/// Zapisuje do sterownika ustawienia z tablicy byte[].
		/// </summary>
		/// <param name="memoryImage"></param>
		public override void Write(byte[] memoryImage)
		{
			// An image shorter than FileSize is ignored with no change and no error; a longer one
			// is read only up to the end of its last field.
			if(memoryImage.Length >= this.FileSize)
			{
				// DATA is a fresh buffer per field, sized to that field, so each SetArray gets
				// exactly that field's bytes; StartIndex then advances by that size to the next
				// field.
				byte[] DATA = null;
				int StartIndex = 0;

				// The layout is chosen by DeviceType, not by modeOfOperation, and matches Read
				// when type and mode are paired as in the constructor. A DeviceType outside these
				// four cases leaves the device untouched.
				switch(this.DeviceType)
				{
					case DeviceType.TTCA03CH1LikeA02CH1:
						((WELTERIX.Interfaces.ISupportValueModyfication)this).BeginModyfication();

						// Same order as Read: NightBreakDeactivation from offset 0, then
						// Localization, then channel 0's sunrise correction, sunset correction and
						// night break.
						DATA = new byte[NightBreakDeactivation.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						NightBreakDeactivation.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[Localization.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						Localization.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[0].SunriseCorrection.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[0].SunriseCorrection.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[0].SunsetCorrection.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[0].SunsetCorrection.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[0].NightBreak.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[0].NightBreak.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						((WELTERIX.Interfaces.ISupportValueModyfication)this.modeOfOperation).EndModyfication(true);
						((WELTERIX.Interfaces.ISupportValueModyfication)this).EndModyfication(true);
					break;

					// Two-channel Standard image: the five fields of the one-channel case, then
					// channel 1's sunrise correction, sunset correction and night break.
					case DeviceType.TTCA03CH2LikeA02CH2:
						((WELTERIX.Interfaces.ISupportValueModyfication)this).BeginModyfication();

						DATA = new byte[NightBreakDeactivation.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						NightBreakDeactivation.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[Localization.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						Localization.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[0].SunriseCorrection.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[0].SunriseCorrection.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[0].SunsetCorrection.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[0].SunsetCorrection.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[0].NightBreak.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[0].NightBreak.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[1].SunriseCorrection.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[1].SunriseCorrection.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[1].SunsetCorrection.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[1].SunsetCorrection.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[1].NightBreak.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[1].NightBreak.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						((WELTERIX.Interfaces.ISupportValueModyfication)this.modeOfOperation).EndModyfication(true);
						((WELTERIX.Interfaces.ISupportValueModyfication)this).EndModyfication(true);
					break;

					// Extended one-channel image: the two shared fields, then channel 0's seasonal
					// sunrise and sunset corrections and its winter and summer night breaks.
					case DeviceType.TTCA03CH1LikeA03CH1:
						((WELTERIX.Interfaces.ISupportValueModyfication)this).BeginModyfication();

						DATA = new byte[NightBreakDeactivation.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						NightBreakDeactivation.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[Localization.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						Localization.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[0].SunriseSeasonCorrection.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[0].SunriseSeasonCorrection.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[0].SunsetSeasonCorrection.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[0].SunsetSeasonCorrection.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[0].NightBreakWinter.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[0].NightBreakWinter.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[0].NightBreakSummer.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[0].NightBreakSummer.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						((WELTERIX.Interfaces.ISupportValueModyfication)this.modeOfOperation).EndModyfication(true);
						((WELTERIX.Interfaces.ISupportValueModyfication)this).EndModyfication(true);
					break;

					// Extended two-channel image: the one-channel Extended sequence, then the same
					// four fields for channel 1.
					case DeviceType.TTCA03CH2LikeA03CH2:
						((WELTERIX.Interfaces.ISupportValueModyfication)this).BeginModyfication();
	
						DATA = new byte[NightBreakDeactivation.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						NightBreakDeactivation.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[Localization.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						Localization.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[0].SunriseSeasonCorrection.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[0].SunriseSeasonCorrection.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[0].SunsetSeasonCorrection.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[0].SunsetSeasonCorrection.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[0].NightBreakWinter.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[0].NightBreakWinter.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[0].NightBreakSummer.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[0].NightBreakSummer.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[1].SunriseSeasonCorrection.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[1].SunriseSeasonCorrection.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[1].SunsetSeasonCorrection.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[1].SunsetSeasonCorrection.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[1].NightBreakWinter.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[1].NightBreakWinter.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						DATA = new byte[ChannelCollection[1].NightBreakSummer.Size];
						Array.Copy(memoryImage, StartIndex, DATA, 0, DATA.Length);
						ChannelCollection[1].NightBreakSummer.SetArray(DATA);
						StartIndex = StartIndex + DATA.Length;

						((WELTERIX.Interfaces.ISupportValueModyfication)this.modeOfOperation).EndModyfication(true);
						((WELTERIX.Interfaces.ISupportValueModyfication)this).EndModyfication(true);
					break;
				}	
			}
		}
		
		/// <summary>
		/// Zwraca zbiór dni pracy sterownika ustawionego w trybach: astronomicznym, z przerwami.
		/// </summary>
		/// <param name="Date"></param>
		/// <param name="Channel"></param>
		/// <returns></returns>
		public virtual Set GetSet(DateTime Date, int Channel)
		{
			// Delegates to the channel; Channel is a zero-based index into ChannelCollection, so
			// the two channels the constructor adds are 0 and 1.
			return this.ChannelCollection[Channel].GetSet(Date);
		}

		/// <summary>
		/// Metoda przeznaczona wyłącznie do wewnętrznego użytku. Zwraca powłączenia i wyłączenia dzienne w trybie astronomicznym.
		/// </summary>
		/// <param name="Date"></param>
		/// <returns></returns>
		protected virtual List<Command> AstronomicalSwitch(DateTime Date)
		{
			// Only the calendar day is kept, so a time of day in Date does not shift the commands.
			Date = Date.Date;
            // Four commands for the day: relay On at midnight, Off at sunrise, On at sunset and
            // Off at the next midnight. Sunrise and Sunset give offsets from midnight that are
            // added to the day, so a sunrise offset of 06:10 puts the second command at 06:10 on
            // that date.
            return new List<Command>
            {
                new Command(Date, CommandType.DayBegin, true, RelayState.On, CommandPriority.Normal),
                new Command(Date.Add(this.Sunrise(Date)), CommandType.Sunrise, true, RelayState.Off, CommandPriority.Normal),
                new Command(Date.Add(this.Sunset(Date)), CommandType.Sunset, true, RelayState.On, CommandPriority.Normal),
                new Command(Date.AddDays(1), CommandType.DayEnd, true, RelayState.Off, CommandPriority.Normal)
            };
		}

		/// <summary>
		/// Metoda przeznaczona wyłącznie do wewnętrznego użytku. Zwraca wyłączenie/powłączenie dzienne w trybach: astronomicznym, z przerwami.
		/// </summary>
		/// <param name="Date"></param>
		/// <param name="Channel"></param>
		/// <returns></returns>
		protected virtual List<Command> CorrectionSwitch(DateTime Date, int Channel)
		{
			Date = Date.Date;
			List<Command> list = new List<Command>();

			// Per-channel corrections for this date are added to the uncorrected offsets. Example:
			// sunrise at 06:10 with a correction of -00:15 gives a CorrectedSunrise at 05:55
			// switching the relay Off; sunset is shifted the same way and switches it On.
			TimeSpan SRC = this.ChannelCollection[Channel].SunriseCorrection.GetCorrection(Date);
			TimeSpan SSC = this.ChannelCollection[Channel].SunsetCorrection.GetCorrection(Date);

			list.Add(new Command(Date.Add(Sunrise(Date).Add(SRC)), CommandType.CorrectedSunrise, true, RelayState.Off, CommandPriority.Normal));
			list.Add(new Command(Date.Add(Sunset(Date).Add(SSC)), CommandType.CorrectedSunset, true, RelayState.On, CommandPriority.Normal));

			return list;
		}

		/// <summary>
		/// Metoda przeznaczona wyłącznie do wewnętrznego użytku. Zwraca wyłączenie/powłączenie nocne w trybach: astronomicznym, z przerwami.
		/// </summary>
		/// <param name="Date"></param>
		/// <param name="Channel"></param>
		/// <returns></returns>
		protected List<Command> NightBreakSwitch(DateTime Date, int Channel)
		{
			Date = Date.Date;
			List<Command> list = new List<Command>();
			// Uses the single Standard-mode NightBreak of the channel together with the
			// device-wide deactivation settings and holiday collection.
			NightBreak NB = this.ChannelCollection[Channel].NightBreak;
			NightBreakDeactivation NDB = this.NightBreakDeactivation;
			HolidayCollection HC = this.HolidayCollection;

			// Nothing is returned unless the channel's night break is active.
			if (NB.Active)
			{
				// The break applies on days that are not a selected weekday in
				// NightBreakDeactivation and are not holidays with deactivation enabled; a holiday
				// still gets its break when DeactivateNightBreakInHolidays is false.
				if ((!NDB.CheckDateIfIsSelectedDayOfWeek(Date)) && (!HC.IsHoliday(Date) || !NDB.DeactivateNightBreakInHolidays))
				{
					// Begin before End is a break inside one day: Off at Begin, On at End. Equal
					// Begin and End produce no commands.
					if (NB.Begin < NB.End)
					{
						list.Add(new Command(Date.Add(NB.Begin), CommandType.NightBreakBegin, true, RelayState.Off, CommandPriority.Normal));
						list.Add(new Command(Date.Add(NB.End), CommandType.NightBreakEnd, true, RelayState.On, CommandPriority.Normal));
					}
					else if (NB.Begin > NB.End)
					{
						// Begin after End is a break across midnight, so on this date only its
						// morning end and the evening start of the next break fall; e.g. Begin
						// 23:00 and End 05:00 give On at 05:00 and Off at 23:00.
						DateTime yesterday = Date.AddDays(-1);
						DateTime tomorrow = Date.AddDays(1);
						// If yesterday was a deactivated weekday or holiday and
						// DeactivateNightBreakInDayAfterHoliday is set, the morning End is
						// replaced by a DHOption command at midnight switching the relay On.
						if ((NDB.CheckDateIfIsSelectedDayOfWeek(yesterday) || (HC.IsHoliday(yesterday) && NDB.DeactivateNightBreakInHolidays)) && NDB.DeactivateNightBreakInDayAfterHoliday)
						{
							list.Add(new Command(Date, CommandType.DHOption, true, RelayState.On, CommandPriority.Normal));
						}
						else
						{
							list.Add(new Command(Date.Add(NB.End), CommandType.NightBreakEnd, true, RelayState.On, CommandPriority.Normal));
						}
						// Likewise, if tomorrow is deactivated and
						// DeactivateNightBreakInDayBeforeHoliday is set, the evening Begin is
						// replaced by an HDOption command at the next midnight switching the relay
						// Off.
						if ((NDB.CheckDateIfIsSelectedDayOfWeek(tomorrow) || (HC.IsHoliday(tomorrow) && NDB.DeactivateNightBreakInHolidays)) && NDB.DeactivateNightBreakInDayBeforeHoliday)
						{
							list.Add(new Command(Date.AddDays(1), CommandType.HDOption, true, RelayState.Off, CommandPriority.Normal));
						}
						else
						{
							list.Add(new Command(Date.Add(NB.Begin), CommandType.NightBreakBegin, true, RelayState.Off, CommandPriority.Normal));
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Metoda przeznaczona wyłącznie do wewnętrznego użytku. Zwraca wyłączenie/powłączenie nocne w dniach o zmiennym czasie przerw nocnych.
		/// </summary>
		/// <param name="Date"></param>
		/// <param name="Channel"></param>
		/// <returns></returns>
		protected List<Command> NightBreakSeasonalSwitch(DateTime Date, int Channel)
		{
			Date = Date.Date;
			List<Command> list = new List<Command>();
			NightBreak NB;
			NightBreakDeactivation NDB = this.NightBreakDeactivation;
			HolidayCollection HC = this.HolidayCollection;
			// Summer-time boundaries for the date's year choose the season: NightBreakSummer from
			// the begin date inclusive to the end date exclusive, both taken as calendar days,
			// NightBreakWinter otherwise, so the end date itself uses the winter break.
			DateTime DateOfBeginSummerTime = this.TimeSettings.GetBegin(Date.Year);
			DateTime DateOfEndSummertime = this.TimeSettings.GetEnd(Date.Year);

			/* DODATKOWE USTAWIENIA CZASU LETNIEGO */
			NB = (DateOfBeginSummerTime.Date <= Date && Date < DateOfEndSummertime.Date) ? this.ChannelCollection[Channel].NightBreakSummer : this.ChannelCollection[Channel].NightBreakWinter;

			if (NB.Active)
			{
				// On deactivated days the season's break is still listed, but with the second
				// argument false, so callers can show it without it taking effect.
				if ((NDB.CheckDateIfIsSelectedDayOfWeek(Date)) || (HC.IsHoliday(Date) && NDB.DeactivateNightBreakInHolidays))
				{
					// Both branches emit the same pair, so the order of Begin and End does not
					// change this inactive listing.
					if (NB.Begin < NB.End)
					{
						list.Add(new Command(Date.Add(NB.Begin), CommandType.NightBreakBegin, false, RelayState.Off, CommandPriority.Normal));
						list.Add(new Command(Date.Add(NB.End), CommandType.NightBreakEnd, false, RelayState.On, CommandPriority.Normal));
					}
					else
					{
						list.Add(new Command(Date.Add(NB.Begin), CommandType.NightBreakBegin, false, RelayState.Off, CommandPriority.Normal));
						list.Add(new Command(Date.Add(NB.End), CommandType.NightBreakEnd, false, RelayState.On, CommandPriority.Normal));
					}
				}
				// The effective break follows the same weekday and holiday test as
				// NightBreakSwitch.
				if (!NDB.CheckDateIfIsSelectedDayOfWeek(Date))
				{
					if (!HC.IsHoliday(Date) || !NDB.DeactivateNightBreakInHolidays)
					{
						if (NB.Begin < NB.End)
						{
							list.Add(new Command(Date.Add(NB.Begin), CommandType.NightBreakBegin, true, RelayState.Off, CommandPriority.Normal));
							list.Add(new Command(Date.Add(NB.End), CommandType.NightBreakEnd, true, RelayState.On, CommandPriority.Normal));
						}
						else if (NB.Begin > NB.End)
						{
							// Across midnight, unlike NightBreakSwitch, both commands are always
							// listed and the neighbouring-day rules only clear their flag: End is
							// false after a deactivated yesterday with
							// DeactivateNightBreakInDayAfterHoliday, Begin false before a
							// deactivated tomorrow with DeactivateNightBreakInDayBeforeHoliday.
							// End is listed before Begin.
							DateTime yesterday = Date.AddDays(-1);
							DateTime tomorrow = Date.AddDays(1);
							bool Begin, End;

							End = (NDB.DeactivateNightBreakInDayAfterHoliday && (NDB.CheckDateIfIsSelectedDayOfWeek(yesterday) || (HC.IsHoliday(yesterday) && NDB.DeactivateNightBreakInHolidays))) ? false : true;
							Begin = (NDB.DeactivateNightBreakInDayBeforeHoliday && (NDB.CheckDateIfIsSelectedDayOfWeek(tomorrow) || (HC.IsHoliday(tomorrow) && NDB.DeactivateNightBreakInHolidays))) ? false : true;
							list.Add(new Command(Date.Add(NB.End), CommandType.NightBreakEnd, End, RelayState.On, CommandPriority.Normal));
							list.Add(new Command(Date.Add(NB.Begin), CommandType.NightBreakBegin, Begin, RelayState.Off, CommandPriority.Normal));
						}
						else
						{
							// Equal Begin and End still yield a pair, both flagged false, whereas
							// NightBreakSwitch emits nothing for that case.
							list.Add(new Command(Date.Add(NB.Begin), CommandType.NightBreakBegin, false, RelayState.Off, CommandPriority.Normal));//na podstawie NB.Begin
							list.Add(new Command(Date.Add(NB.End), CommandType.NightBreakEnd, false, RelayState.On, CommandPriority.Normal));
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Metoda przeznaczona wyłącznie do wewnętrznego użytku. Zwraca powłączenia i wyłączenia dla jednorazowego załączenia.
		/// </summary>
		/// <param name="Date"></param>
		/// <param name="Channel"></param>
		/// <returns></returns>
		protected virtual List<Command> OnceSwitch(DateTime Date, int Channel)
		{
			Date = Date.Date;
			List<Command> list = new List<Command>();
			OnceCommand OC = this.ChannelCollection[Channel].OnceCommand;
			RelayState RS = RelayState.On;

			// RS copies On or Off from the once command and stays On for any other ChannelState
			// value.
			switch (OC.ChannelState)
			{
				case RelayState.On:
					RS = RelayState.On;
					break;
				case RelayState.Off:
					RS = RelayState.Off;
					break;
			}

			// The pair is always listed at OC.Date and OC.Date plus Period with High priority; its
			// flag is true only when the command is enabled and OC.Date falls on the requested
			// day. Example: enabled at 14:00 that day with a Period of 2 hours gives true commands
			// at 14:00 and 16:00.
			if (OC.Enabled)
			{
				if (OC.Date.Date == Date)
				{
					list.Add(new Command(OC.Date, CommandType.OnceBegin, true, RS, CommandPriority.High));
					list.Add(new Command(OC.Date.Add(OC.Period), CommandType.OnceEnd, true, RS, CommandPriority.High));
				}
				else
				{
					list.Add(new Command(OC.Date, CommandType.OnceBegin, false, RS, CommandPriority.High));
					list.Add(new Command(OC.Date.Add(OC.Period), CommandType.OnceEnd, false, RS, CommandPriority.High));
				}
			}
			else
			{
				list.Add(new Command(OC.Date, CommandType.OnceBegin, false, RS, CommandPriority.High));
				list.Add(new Command(OC.Date.Add(OC.Period), CommandType.OnceEnd, false, RS, CommandPriority.High));
			}
			return list;
		}
		
		/// <summary>
		/// Zwraca zbiór wszystkich wyłączeń i powłączeń sterownika w przedziale czasowym.
		/// </summary>
		/// <param name="Begin"></param>
		/// <param name="End"></param>
		/// <param name="Channel"></param>
		/// <returns></returns>
		public virtual List<Command> Switch(DateTime Begin, DateTime End, int Channel)
		{
			// Both ends are cut to dates and the loop includes End, so the same day for both
			// yields one day's commands, and End before Begin yields an empty list.
			Begin = Begin.Date;
			End = End.Date;
			List<Command> list = new List<Command>();

			// In Standard mode each day adds its corrected sunrise and sunset pair, then its
			// night-break commands; the list keeps this generation order rather than time order,
			// so a morning NightBreakEnd comes after that day's CorrectedSunset.
			switch (this.ModeOfOperation.OperationMode)
			{
				case ModeOfOpeartion.Mode.Standard:
					for (DateTime day = Begin; day <= End; day = day.AddDays(1))
					{
						list.AddRange(this.CorrectionSwitch(day, Channel));
						list.AddRange(this.NightBreakSwitch(day, Channel));
					}
					break;
			}

			return list;
		}

        void ValidateSwitch(List<Command> commands)
        {
            for (int c = 1; c < commands.Count; c++)
            {
                if(commands[c].DateTimeOfExectution == commands[c - 1].DateTimeOfExectution)
                {
                }
            }
        }
	}
}
