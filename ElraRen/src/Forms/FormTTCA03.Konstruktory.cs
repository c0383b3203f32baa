/*
 * Builds the settings editor for a two-channel device project and fills every control from the
 * project's device before the form is shown. It loads a fixed list of named positions into
 * comboBox7. It opens a modification scope on the device, gives each editor control a reference to
 * one of the device's own settings objects for channel 1 or channel 2, hooks two device change
 * events, and captures a memory image. It then closes the scope and links the tree view to the
 * panels. Because controls hold the device's objects, not copies, edits made in any control act on
 * the same device state.
 */
using System;
using System.Windows.Forms;
using Geography;
using WELTERIX;
using WELTERIX.Devices;
using WELTERIX.Devices.AstroA03;
using WELTERIX.Interfaces;
using ElraRen.Properties;

namespace ElraRen.Forms
{
    /// <summary>
    /// Formularz do edycji nastaw projektu urządzenia Astronom A03
    /// </summary>
    public partial class FormTTCA03 : FormWELTERIXAstro
    {
        #region Konstruktory i inicjalizatory

        /// <summary>
        /// Konstruktor tworzący formularz do edycji nastaw projektu
        /// urządzenia Astronom A03.
        /// </summary>
        /// <param name="project">
        /// Projekt do edycji. 
        /// </param>
        /// <param name="tabControl">
        /// Element TabControl w którym wyświetlany jest formularz.
        /// </param>
        public FormTTCA03(Project project, TabControl tabControl)
            : base(project, tabControl)
        {
            // InitializeComponent must come first because every control used below, and the
            // designer title read next, are created there.
            InitializeComponent();

            // Saves the title before the device and project names are appended to Text further
            // down, so the plain title stays available later.
            defaultFormName = Text;
            // Expands every tree node before the tree is linked to the panels as the last step of
            // this constructor.
            treeView1.ExpandAll();

			// Baza miast
            cityList.Add(new NamedGPSPosition("Wybierz miejscowość...", new GPSPosition()));
            // From here on, each entry pairs a display name with a GPSPosition built with the
            // longitude first and the latitude second. Keep that order when adding a place, or the
            // two axes are swapped. Each coordinate takes three integer parts. Entry 0 is the
            // placeholder added just above, built with a default GPSPosition, and the named places
            // follow it.
            cityList.Add(new NamedGPSPosition("Augustów", new GPSPosition(new GPSLongitude(23, 00, 00), new GPSLatitude(53, 50, 24))));
			cityList.Add(new NamedGPSPosition("Bartoszyce", new GPSPosition(new GPSLongitude(20, 48, 36), new GPSLatitude(54, 15, 00))));
			cityList.Add(new NamedGPSPosition("Bełchatów", new GPSPosition(new GPSLongitude(19, 21, 36), new GPSLatitude(51, 22, 12))));
			cityList.Add(new NamedGPSPosition("Będzin", new GPSPosition(new GPSLongitude(19, 07, 48), new GPSLatitude(50, 20, 24))));
			cityList.Add(new NamedGPSPosition("Biała Podlaska", new GPSPosition(new GPSLongitude(23, 06, 36), new GPSLatitude(52, 02, 24))));
			cityList.Add(new NamedGPSPosition("Białogard", new GPSPosition(new GPSLongitude(15, 58, 48), new GPSLatitude(54, 00, 36))));
			cityList.Add(new NamedGPSPosition("Białystok", new GPSPosition(new GPSLongitude(23, 09, 36), new GPSLatitude(53, 08, 24))));
			cityList.Add(new NamedGPSPosition("Bielawa", new GPSPosition(new GPSLongitude(16, 36, 36), new GPSLatitude(50, 41, 24))));
			cityList.Add(new NamedGPSPosition("Bielsk Podlaski", new GPSPosition(new GPSLongitude(23, 17, 24), new GPSLatitude(52, 46, 48))));
			cityList.Add(new NamedGPSPosition("Bielsko-Biała", new GPSPosition(new GPSLongitude(19, 03, 00), new GPSLatitude(49, 49, 12))));
			cityList.Add(new NamedGPSPosition("Biłgoraj", new GPSPosition(new GPSLongitude(22, 43, 48), new GPSLatitude(50, 32, 24))));
			cityList.Add(new NamedGPSPosition("Bochnia", new GPSPosition(new GPSLongitude(20, 25, 48), new GPSLatitude(49, 58, 48))));
			cityList.Add(new NamedGPSPosition("Bolesławiec", new GPSPosition(new GPSLongitude(15, 33, 36), new GPSLatitude(51, 15, 36))));
			cityList.Add(new NamedGPSPosition("Brodnica", new GPSPosition(new GPSLongitude(19, 24, 00), new GPSLatitude(53, 15, 36))));
			cityList.Add(new NamedGPSPosition("Brzeg", new GPSPosition(new GPSLongitude(17, 28, 12), new GPSLatitude(50, 51, 00))));
			cityList.Add(new NamedGPSPosition("Bydgoszcz", new GPSPosition(new GPSLongitude(18, 00, 36), new GPSLatitude(53, 07, 12))));
			cityList.Add(new NamedGPSPosition("Bytom", new GPSPosition(new GPSLongitude(18, 54, 36), new GPSLatitude(50, 21, 00))));
			// C# has no octal literals, so a part written as 8 here and as 08 elsewhere is the
			// same decimal int. A leading zero never changes the value.
			cityList.Add(new NamedGPSPosition("Chełm", new GPSPosition(new GPSLongitude(23, 29, 24), new GPSLatitude(51, 8, 24))));
			cityList.Add(new NamedGPSPosition("Chojnice", new GPSPosition(new GPSLongitude(17, 34, 12), new GPSLatitude(53, 42, 00))));
			cityList.Add(new NamedGPSPosition("Chorzów", new GPSPosition(new GPSLongitude(19, 01, 48), new GPSLatitude(50, 18, 00))));
			cityList.Add(new NamedGPSPosition("Chrzanów", new GPSPosition(new GPSLongitude(19, 24, 00), new GPSLatitude(50, 8, 24))));
			cityList.Add(new NamedGPSPosition("Ciechanów", new GPSPosition(new GPSLongitude(20, 37, 12), new GPSLatitude(52, 52, 48))));
			cityList.Add(new NamedGPSPosition("Cieszyn", new GPSPosition(new GPSLongitude(18, 37, 48), new GPSLatitude(49, 45, 00))));
			cityList.Add(new NamedGPSPosition("Czechowice-Dziedzice", new GPSPosition(new GPSLongitude(19, 01, 12), new GPSLatitude(49, 54, 36))));
			cityList.Add(new NamedGPSPosition("Czeladź", new GPSPosition(new GPSLongitude(19, 07, 48), new GPSLatitude(50, 19, 12))));
			cityList.Add(new NamedGPSPosition("Czerwionka-Leszczyny", new GPSPosition(new GPSLongitude(18, 40, 48), new GPSLatitude(50, 10, 12))));
			cityList.Add(new NamedGPSPosition("Częstochowa", new GPSPosition(new GPSLongitude(19, 07, 48), new GPSLatitude(50, 48, 36))));
			cityList.Add(new NamedGPSPosition("Dąbrowa Górnicza", new GPSPosition(new GPSLongitude(19, 10, 48), new GPSLatitude(50, 19, 48))));
			cityList.Add(new NamedGPSPosition("Dębica", new GPSPosition(new GPSLongitude(21, 25, 12), new GPSLatitude(50, 03, 36))));
			cityList.Add(new NamedGPSPosition("Dzierżoniów", new GPSPosition(new GPSLongitude(16, 39, 00), new GPSLatitude(50, 43, 48))));
			cityList.Add(new NamedGPSPosition("Elbląg", new GPSPosition(new GPSLongitude(19, 24, 00), new GPSLatitude(54, 10, 48))));
			cityList.Add(new NamedGPSPosition("Ełk", new GPSPosition(new GPSLongitude(22, 21, 36), new GPSLatitude(53, 49, 48))));
			cityList.Add(new NamedGPSPosition("Gdańsk", new GPSPosition(new GPSLongitude(18, 38, 24), new GPSLatitude(54, 21, 36))));
			cityList.Add(new NamedGPSPosition("Gdynia", new GPSPosition(new GPSLongitude(18, 31, 48), new GPSLatitude(54, 31, 12))));
			cityList.Add(new NamedGPSPosition("Giżycko", new GPSPosition(new GPSLongitude(21, 45, 36), new GPSLatitude(54, 02, 24))));
			cityList.Add(new NamedGPSPosition("Gliwice", new GPSPosition(new GPSLongitude(18, 40, 12), new GPSLatitude(50, 18, 36))));
			cityList.Add(new NamedGPSPosition("Głogów", new GPSPosition(new GPSLongitude(16, 04, 48), new GPSLatitude(51, 40, 12))));
			cityList.Add(new NamedGPSPosition("Gniezno", new GPSPosition(new GPSLongitude(17, 36, 36), new GPSLatitude(52, 31, 48))));
			cityList.Add(new NamedGPSPosition("Goleniów", new GPSPosition(new GPSLongitude(14, 49, 12), new GPSLatitude(53, 34, 12))));
			// A part written as 9 instead of 09 is the same int, just like 8 and 08 above.
			cityList.Add(new NamedGPSPosition("Gorlice", new GPSPosition(new GPSLongitude(21, 9, 36), new GPSLatitude(49, 40, 12))));
			cityList.Add(new NamedGPSPosition("Gorzów Wielkopolski", new GPSPosition(new GPSLongitude(15, 13, 48), new GPSLatitude(52, 44, 24))));
			cityList.Add(new NamedGPSPosition("Grajewo", new GPSPosition(new GPSLongitude(22, 26, 24), new GPSLatitude(53, 39, 00))));
			cityList.Add(new NamedGPSPosition("Grodzisk Mazowiecki", new GPSPosition(new GPSLongitude(20, 37, 12), new GPSLatitude(52, 06, 36))));
			cityList.Add(new NamedGPSPosition("Grudziądz", new GPSPosition(new GPSLongitude(18, 45, 00), new GPSLatitude(53, 29, 24))));
			cityList.Add(new NamedGPSPosition("Iława", new GPSPosition(new GPSLongitude(19, 33, 36), new GPSLatitude(53, 35, 24))));
			cityList.Add(new NamedGPSPosition("Inowrocław", new GPSPosition(new GPSLongitude(18, 15, 00), new GPSLatitude(52, 46, 48))));
			cityList.Add(new NamedGPSPosition("Jarocin", new GPSPosition(new GPSLongitude(17, 30, 00), new GPSLatitude(51, 58, 48))));
			cityList.Add(new NamedGPSPosition("Jarosław", new GPSPosition(new GPSLongitude(22, 40, 48), new GPSLatitude(50, 1, 12))));
			cityList.Add(new NamedGPSPosition("Jasło", new GPSPosition(new GPSLongitude(21, 28, 12), new GPSLatitude(49, 44, 24))));
			cityList.Add(new NamedGPSPosition("Jastrzębie-Zdrój", new GPSPosition(new GPSLongitude(18, 35, 24), new GPSLatitude(49, 59, 24))));
			cityList.Add(new NamedGPSPosition("Jawor", new GPSPosition(new GPSLongitude(16, 12, 00), new GPSLatitude(51, 3, 36))));
			cityList.Add(new NamedGPSPosition("Jaworzno", new GPSPosition(new GPSLongitude(19, 16, 12), new GPSLatitude(50, 12, 36))));
			cityList.Add(new NamedGPSPosition("Jelenia Góra", new GPSPosition(new GPSLongitude(15, 43, 48), new GPSLatitude(50, 54, 36))));
			cityList.Add(new NamedGPSPosition("Kalisz", new GPSPosition(new GPSLongitude(18, 06, 00), new GPSLatitude(51, 46, 12))));
			cityList.Add(new NamedGPSPosition("Katowice", new GPSPosition(new GPSLongitude(19, 01, 12), new GPSLatitude(50, 15, 36))));
			cityList.Add(new NamedGPSPosition("Kędzierzyn-Koźle", new GPSPosition(new GPSLongitude(18, 12, 36), new GPSLatitude(50, 20, 24))));
			cityList.Add(new NamedGPSPosition("Kętrzyn", new GPSPosition(new GPSLongitude(21, 22, 12), new GPSLatitude(54, 04, 48))));
			cityList.Add(new NamedGPSPosition("Kielce", new GPSPosition(new GPSLongitude(20, 39, 00), new GPSLatitude(50, 53, 24))));
			cityList.Add(new NamedGPSPosition("Kluczbork", new GPSPosition(new GPSLongitude(18, 12, 36), new GPSLatitude(50, 58, 48))));
			cityList.Add(new NamedGPSPosition("Kłodzko", new GPSPosition(new GPSLongitude(16, 39, 36), new GPSLatitude(50, 26, 24))));
			cityList.Add(new NamedGPSPosition("Knurów", new GPSPosition(new GPSLongitude(18, 40, 12), new GPSLatitude(50, 13, 12))));
			cityList.Add(new NamedGPSPosition("Koło", new GPSPosition(new GPSLongitude(18, 38, 24), new GPSLatitude(52, 12, 00))));
			cityList.Add(new NamedGPSPosition("Kołobrzeg", new GPSPosition(new GPSLongitude(15, 34, 12), new GPSLatitude(54, 11, 24))));
			cityList.Add(new NamedGPSPosition("Konin", new GPSPosition(new GPSLongitude(18, 15, 00), new GPSLatitude(52, 12, 36))));
			cityList.Add(new NamedGPSPosition("Koszalin", new GPSPosition(new GPSLongitude(16, 10, 48), new GPSLatitude(54, 11, 24))));
			cityList.Add(new NamedGPSPosition("Kościan", new GPSPosition(new GPSLongitude(16, 38, 24), new GPSLatitude(52, 05, 24))));
			cityList.Add(new NamedGPSPosition("Kościerzyna", new GPSPosition(new GPSLongitude(17, 58, 12), new GPSLatitude(54, 7, 48))));
			// Entries are added by hand in Polish alphabetical order, with accented letters after
			// their base letter, for example Kraków before Kraśnik. Nothing sorts the list
			// afterwards, so a new place must be inserted at its alphabetical spot to keep the
			// combo box ordered.
			cityList.Add(new NamedGPSPosition("Kraków", new GPSPosition(new GPSLongitude(19, 57, 36), new GPSLatitude(50, 3, 36))));
			cityList.Add(new NamedGPSPosition("Kraśnik", new GPSPosition(new GPSLongitude(22, 13, 12), new GPSLatitude(50, 55, 48))));
			cityList.Add(new NamedGPSPosition("Krosno", new GPSPosition(new GPSLongitude(21, 45, 36), new GPSLatitude(49, 42, 00))));
			cityList.Add(new NamedGPSPosition("Krotoszyn", new GPSPosition(new GPSLongitude(17, 25, 48), new GPSLatitude(51, 42, 00))));
			cityList.Add(new NamedGPSPosition("Kutno", new GPSPosition(new GPSLongitude(19, 21, 36), new GPSLatitude(52, 14, 24))));
			cityList.Add(new NamedGPSPosition("Kwidzyn", new GPSPosition(new GPSLongitude(18, 55, 48), new GPSLatitude(53, 44, 24))));
			cityList.Add(new NamedGPSPosition("Legionowo", new GPSPosition(new GPSLongitude(20, 55, 12), new GPSLatitude(52, 24, 36))));
			cityList.Add(new NamedGPSPosition("Legnica", new GPSPosition(new GPSLongitude(16, 9, 36), new GPSLatitude(51, 12, 36))));
			cityList.Add(new NamedGPSPosition("Leszno", new GPSPosition(new GPSLongitude(16, 34, 12), new GPSLatitude(51, 51, 00))));
			cityList.Add(new NamedGPSPosition("Lębork", new GPSPosition(new GPSLongitude(17, 45, 00), new GPSLatitude(54, 33, 00))));
			cityList.Add(new NamedGPSPosition("Lubartów", new GPSPosition(new GPSLongitude(22, 36, 36), new GPSLatitude(51, 27, 36))));
			cityList.Add(new NamedGPSPosition("Lubin", new GPSPosition(new GPSLongitude(16, 12, 00), new GPSLatitude(51, 24, 00))));
			cityList.Add(new NamedGPSPosition("Lublin", new GPSPosition(new GPSLongitude(22, 34, 12), new GPSLatitude(51, 14, 24))));
			cityList.Add(new NamedGPSPosition("Lubliniec", new GPSPosition(new GPSLongitude(18, 41, 24), new GPSLatitude(50, 40, 12))));
			cityList.Add(new NamedGPSPosition("Luboń", new GPSPosition(new GPSLongitude(16, 52, 12), new GPSLatitude(52, 20, 24))));
			cityList.Add(new NamedGPSPosition("Łomża", new GPSPosition(new GPSLongitude(22, 04, 12), new GPSLatitude(53, 10, 48))));
			cityList.Add(new NamedGPSPosition("Łowicz", new GPSPosition(new GPSLongitude(19, 55, 48), new GPSLatitude(52, 06, 36))));
			// Łódź comes after Łowicz because ó follows o in Polish ordering. The letters after
			// the shared prefix, here "Łó" and "Ło", decide the order.
			cityList.Add(new NamedGPSPosition("Łódź", new GPSPosition(new GPSLongitude(19, 27, 36), new GPSLatitude(51, 46, 12))));
			cityList.Add(new NamedGPSPosition("Łuków", new GPSPosition(new GPSLongitude(22, 23, 24), new GPSLatitude(51, 56, 24))));
			cityList.Add(new NamedGPSPosition("Malbork", new GPSPosition(new GPSLongitude(19, 02, 24), new GPSLatitude(54, 02, 24))));
			cityList.Add(new NamedGPSPosition("Marki", new GPSPosition(new GPSLongitude(21, 06, 36), new GPSLatitude(52, 19, 48))));
			cityList.Add(new NamedGPSPosition("Mielec", new GPSPosition(new GPSLongitude(21, 25, 48), new GPSLatitude(50, 17, 24))));
			cityList.Add(new NamedGPSPosition("Mikołów", new GPSPosition(new GPSLongitude(18, 58, 12), new GPSLatitude(50, 13, 48))));
			cityList.Add(new NamedGPSPosition("Mińsk Mazowiecki", new GPSPosition(new GPSLongitude(21, 33, 36), new GPSLatitude(52, 10, 48))));
			cityList.Add(new NamedGPSPosition("Mława", new GPSPosition(new GPSLongitude(20, 21, 36), new GPSLatitude(53, 07, 12))));
			cityList.Add(new NamedGPSPosition("Mysłowice", new GPSPosition(new GPSLongitude(19, 08, 24), new GPSLatitude(50, 14, 24))));
			cityList.Add(new NamedGPSPosition("Myszków", new GPSPosition(new GPSLongitude(19, 19, 12), new GPSLatitude(50, 34, 48))));
			cityList.Add(new NamedGPSPosition("Nowa Ruda", new GPSPosition(new GPSLongitude(16, 30, 00), new GPSLatitude(50, 35, 24))));
			cityList.Add(new NamedGPSPosition("Nowa Sól", new GPSPosition(new GPSLongitude(15, 42, 36), new GPSLatitude(51, 48, 36))));
			cityList.Add(new NamedGPSPosition("Nowy Dwór Mazowiecki", new GPSPosition(new GPSLongitude(20, 42, 36), new GPSLatitude(52, 25, 48))));
			cityList.Add(new NamedGPSPosition("Nowy Sącz", new GPSPosition(new GPSLongitude(20, 42, 00), new GPSLatitude(49, 37, 48))));
			cityList.Add(new NamedGPSPosition("Nowy Targ", new GPSPosition(new GPSLongitude(20, 01, 48), new GPSLatitude(49, 29, 24))));
			cityList.Add(new NamedGPSPosition("Nysa", new GPSPosition(new GPSLongitude(17, 20, 24), new GPSLatitude(50, 28, 48))));
			// Inserting or removing an entry shifts the index of every later entry in both
			// cityList and comboBox7. Only index 0, the placeholder, is relied on by fixed number
			// in this constructor.
			cityList.Add(new NamedGPSPosition("Oleśnica", new GPSPosition(new GPSLongitude(17, 22, 48), new GPSLatitude(51, 12, 36))));
			cityList.Add(new NamedGPSPosition("Olkusz", new GPSPosition(new GPSLongitude(19, 33, 00), new GPSLatitude(50, 16, 48))));
			cityList.Add(new NamedGPSPosition("Olsztyn", new GPSPosition(new GPSLongitude(20, 29, 24), new GPSLatitude(53, 46, 48))));
			cityList.Add(new NamedGPSPosition("Oława", new GPSPosition(new GPSLongitude(17, 18, 00), new GPSLatitude(50, 56, 24))));
			cityList.Add(new NamedGPSPosition("Opoczno", new GPSPosition(new GPSLongitude(20, 16, 48), new GPSLatitude(51, 22, 48))));
			cityList.Add(new NamedGPSPosition("Opole", new GPSPosition(new GPSLongitude(17, 56, 24), new GPSLatitude(50, 40, 48))));
			cityList.Add(new NamedGPSPosition("Ostrołęka", new GPSPosition(new GPSLongitude(21, 34, 12), new GPSLatitude(53, 05, 24))));
			cityList.Add(new NamedGPSPosition("Ostrowiec Świętokrzyski", new GPSPosition(new GPSLongitude(21, 23, 24), new GPSLatitude(50, 57, 00))));
			cityList.Add(new NamedGPSPosition("Ostróda", new GPSPosition(new GPSLongitude(19, 57, 36), new GPSLatitude(53, 42, 36))));
			cityList.Add(new NamedGPSPosition("Ostrów Mazowiecka", new GPSPosition(new GPSLongitude(21, 54, 00), new GPSLatitude(52, 48, 00))));
			cityList.Add(new NamedGPSPosition("Ostrów Wielkopolski", new GPSPosition(new GPSLongitude(17, 48, 00), new GPSLatitude(51, 39, 36))));
			cityList.Add(new NamedGPSPosition("Oświęcim", new GPSPosition(new GPSLongitude(19, 15, 36), new GPSLatitude(50, 02, 24))));
			cityList.Add(new NamedGPSPosition("Otwock", new GPSPosition(new GPSLongitude(21, 16, 48), new GPSLatitude(52, 06, 36))));
			cityList.Add(new NamedGPSPosition("Pabianice", new GPSPosition(new GPSLongitude(19, 21, 00), new GPSLatitude(51, 40, 12))));
			cityList.Add(new NamedGPSPosition("Piaseczno", new GPSPosition(new GPSLongitude(21, 01, 12), new GPSLatitude(52, 04, 12))));
			cityList.Add(new NamedGPSPosition("Piastów", new GPSPosition(new GPSLongitude(20, 55, 12), new GPSLatitude(52, 12, 36))));
			cityList.Add(new NamedGPSPosition("Piekary Śląskie", new GPSPosition(new GPSLongitude(18, 57, 36), new GPSLatitude(50, 24, 00))));
			cityList.Add(new NamedGPSPosition("Piła", new GPSPosition(new GPSLongitude(16, 44, 24), new GPSLatitude(53, 09, 00))));
			cityList.Add(new NamedGPSPosition("Piotrków Trybunalski", new GPSPosition(new GPSLongitude(19, 42, 00), new GPSLatitude(51, 24, 36))));
			cityList.Add(new NamedGPSPosition("Płock", new GPSPosition(new GPSLongitude(19, 42, 00), new GPSLatitude(52, 33, 00))));
			cityList.Add(new NamedGPSPosition("Płońsk", new GPSPosition(new GPSLongitude(20, 22, 48), new GPSLatitude(52, 37, 48))));
			cityList.Add(new NamedGPSPosition("Police", new GPSPosition(new GPSLongitude(14, 33, 36), new GPSLatitude(53, 33, 00))));
			cityList.Add(new NamedGPSPosition("Polkowice", new GPSPosition(new GPSLongitude(16, 3, 00), new GPSLatitude(51, 30, 00))));
			// Two entries may share a longitude or a latitude part, for example Piotrków
			// Trybunalski and Płock just above. Entries are distinguished only by their position
			// in the list, not by unique coordinates.
			cityList.Add(new NamedGPSPosition("Poznań", new GPSPosition(new GPSLongitude(16, 54, 00), new GPSLatitude(52, 24, 00))));
			cityList.Add(new NamedGPSPosition("Prudnik", new GPSPosition(new GPSLongitude(17, 34, 48), new GPSLatitude(50, 19, 12))));
			cityList.Add(new NamedGPSPosition("Pruszcz Gdański", new GPSPosition(new GPSLongitude(18, 38, 24), new GPSLatitude(54, 16, 12))));
			cityList.Add(new NamedGPSPosition("Pruszków", new GPSPosition(new GPSLongitude(20, 49, 12), new GPSLatitude(52, 13, 12))));
			cityList.Add(new NamedGPSPosition("Przemyśl", new GPSPosition(new GPSLongitude(22, 46, 48), new GPSLatitude(49, 47, 24))));
			cityList.Add(new NamedGPSPosition("Pszczyna", new GPSPosition(new GPSLongitude(18, 57, 00), new GPSLatitude(49, 58, 48))));
			cityList.Add(new NamedGPSPosition("Puławy", new GPSPosition(new GPSLongitude(21, 58, 48), new GPSLatitude(51, 25, 48))));
			cityList.Add(new NamedGPSPosition("Racibórz", new GPSPosition(new GPSLongitude(18, 13, 12), new GPSLatitude(50, 5, 24))));
			cityList.Add(new NamedGPSPosition("Radom", new GPSPosition(new GPSLongitude(21, 09, 36), new GPSLatitude(51, 24, 00))));
			cityList.Add(new NamedGPSPosition("Radomsko", new GPSPosition(new GPSLongitude(19, 26, 24), new GPSLatitude(51, 4, 12))));
			cityList.Add(new NamedGPSPosition("Ruda Śląska", new GPSPosition(new GPSLongitude(18, 52, 48), new GPSLatitude(50, 18, 00))));
			cityList.Add(new NamedGPSPosition("Rumia", new GPSPosition(new GPSLongitude(18, 22, 12), new GPSLatitude(54, 35, 24))));
			cityList.Add(new NamedGPSPosition("Rybnik", new GPSPosition(new GPSLongitude(18, 33, 00), new GPSLatitude(50, 6, 00))));
			cityList.Add(new NamedGPSPosition("Rzeszów", new GPSPosition(new GPSLongitude(22, 00, 00), new GPSLatitude(50, 3, 00))));
			cityList.Add(new NamedGPSPosition("Sandomierz", new GPSPosition(new GPSLongitude(21, 44, 24), new GPSLatitude(50, 41, 24))));
			cityList.Add(new NamedGPSPosition("Sanok", new GPSPosition(new GPSLongitude(22, 12, 36), new GPSLatitude(49, 34, 12))));
			cityList.Add(new NamedGPSPosition("Siedlce", new GPSPosition(new GPSLongitude(22, 16, 48), new GPSLatitude(52, 10, 12))));
			cityList.Add(new NamedGPSPosition("Siemianowice Śląskie", new GPSPosition(new GPSLongitude(19, 03, 00), new GPSLatitude(50, 19, 48))));
			cityList.Add(new NamedGPSPosition("Sieradz", new GPSPosition(new GPSLongitude(18, 44, 24), new GPSLatitude(51, 36, 00))));
			cityList.Add(new NamedGPSPosition("Skarżysko-Kamienna", new GPSPosition(new GPSLongitude(20, 52, 48), new GPSLatitude(51, 7, 12))));
			cityList.Add(new NamedGPSPosition("Skawina", new GPSPosition(new GPSLongitude(19, 49, 48), new GPSLatitude(49, 58, 48))));
			cityList.Add(new NamedGPSPosition("Skierniewice", new GPSPosition(new GPSLongitude(20, 08, 24), new GPSLatitude(51, 57, 36))));
			cityList.Add(new NamedGPSPosition("Słupsk", new GPSPosition(new GPSLongitude(17, 01, 12), new GPSLatitude(54, 28, 12))));
			cityList.Add(new NamedGPSPosition("Sochaczew", new GPSPosition(new GPSLongitude(20, 13, 48), new GPSLatitude(52, 13, 48))));
			cityList.Add(new NamedGPSPosition("Sopot", new GPSPosition(new GPSLongitude(18, 33, 36), new GPSLatitude(54, 26, 24))));
			cityList.Add(new NamedGPSPosition("Sosnowiec", new GPSPosition(new GPSLongitude(19, 07, 12), new GPSLatitude(50, 16, 48))));
			cityList.Add(new NamedGPSPosition("Stalowa Wola", new GPSPosition(new GPSLongitude(22, 03, 00), new GPSLatitude(50, 34, 12))));
			cityList.Add(new NamedGPSPosition("Starachowice", new GPSPosition(new GPSLongitude(21, 04, 12), new GPSLatitude(51, 3, 36))));
			cityList.Add(new NamedGPSPosition("Stargard Szczeciński", new GPSPosition(new GPSLongitude(15, 01, 12), new GPSLatitude(53, 20, 24))));
			cityList.Add(new NamedGPSPosition("Starogard Gdański", new GPSPosition(new GPSLongitude(18, 31, 12), new GPSLatitude(53, 58, 12))));
			cityList.Add(new NamedGPSPosition("Suwałki", new GPSPosition(new GPSLongitude(22, 56, 24), new GPSLatitude(54, 06, 36))));
			cityList.Add(new NamedGPSPosition("Swarzędz", new GPSPosition(new GPSLongitude(17, 04, 12), new GPSLatitude(52, 24, 36))));
			cityList.Add(new NamedGPSPosition("Szczecin", new GPSPosition(new GPSLongitude(14, 31, 48), new GPSLatitude(53, 25, 48))));
			cityList.Add(new NamedGPSPosition("Szczecinek", new GPSPosition(new GPSLongitude(16, 41, 24), new GPSLatitude(53, 42, 36))));
			cityList.Add(new NamedGPSPosition("Szczytno", new GPSPosition(new GPSLongitude(20, 59, 24), new GPSLatitude(53, 33, 36))));
			// Śrem comes after every plain "S" name and before the other Ś names. This keeps the
			// same letter-after-base ordering used throughout the list.
			cityList.Add(new NamedGPSPosition("Śrem", new GPSPosition(new GPSLongitude(17, 00, 36), new GPSLatitude(52, 05, 24))));
			cityList.Add(new NamedGPSPosition("Świdnica", new GPSPosition(new GPSLongitude(16, 29, 24), new GPSLatitude(50, 51, 00))));
			cityList.Add(new NamedGPSPosition("Świdnik", new GPSPosition(new GPSLongitude(22, 47, 24), new GPSLatitude(51, 13, 12))));
			cityList.Add(new NamedGPSPosition("Świebodzice", new GPSPosition(new GPSLongitude(16, 19, 48), new GPSLatitude(50, 51, 36))));
			cityList.Add(new NamedGPSPosition("Świecie", new GPSPosition(new GPSLongitude(18, 26, 24), new GPSLatitude(53, 24, 00))));
			cityList.Add(new NamedGPSPosition("Świętochłowice", new GPSPosition(new GPSLongitude(18, 56, 24), new GPSLatitude(50, 17, 24))));
			cityList.Add(new NamedGPSPosition("Świnoujście", new GPSPosition(new GPSLongitude(14, 15, 00), new GPSLatitude(53, 54, 36))));
			cityList.Add(new NamedGPSPosition("Tarnobrzeg", new GPSPosition(new GPSLongitude(21, 40, 48), new GPSLatitude(50, 35, 24))));
			cityList.Add(new NamedGPSPosition("Tarnowskie Góry", new GPSPosition(new GPSLongitude(18, 51, 36), new GPSLatitude(50, 27, 36))));
			cityList.Add(new NamedGPSPosition("Tarnów", new GPSPosition(new GPSLongitude(20, 59, 24), new GPSLatitude(50, 0, 36))));
			cityList.Add(new NamedGPSPosition("Tczew", new GPSPosition(new GPSLongitude(18, 46, 48), new GPSLatitude(54, 06, 00))));
			cityList.Add(new NamedGPSPosition("Tomaszów Mazowiecki", new GPSPosition(new GPSLongitude(20, 01, 48), new GPSLatitude(51, 32, 24))));
			cityList.Add(new NamedGPSPosition("Toruń", new GPSPosition(new GPSLongitude(18, 36, 36), new GPSLatitude(53, 01, 12))));
			cityList.Add(new NamedGPSPosition("Turek", new GPSPosition(new GPSLongitude(18, 28, 48), new GPSLatitude(52, 1, 12))));
			cityList.Add(new NamedGPSPosition("Tychy", new GPSPosition(new GPSLongitude(19, 00, 00), new GPSLatitude(50, 9, 36))));
			cityList.Add(new NamedGPSPosition("Wałbrzych", new GPSPosition(new GPSLongitude(16, 16, 48), new GPSLatitude(50, 46, 48))));
			cityList.Add(new NamedGPSPosition("Wałcz", new GPSPosition(new GPSLongitude(16, 28, 12), new GPSLatitude(53, 16, 12))));
			cityList.Add(new NamedGPSPosition("Warszawa", new GPSPosition(new GPSLongitude(21, 01, 12), new GPSLatitude(52, 15, 36))));
			cityList.Add(new NamedGPSPosition("Wągrowiec", new GPSPosition(new GPSLongitude(17, 12, 00), new GPSLatitude(52, 48, 36))));
			cityList.Add(new NamedGPSPosition("Wejherowo", new GPSPosition(new GPSLongitude(18, 13, 48), new GPSLatitude(54, 36, 00))));
			cityList.Add(new NamedGPSPosition("Wieluń", new GPSPosition(new GPSLongitude(18, 34, 12), new GPSLatitude(51, 13, 12))));
			cityList.Add(new NamedGPSPosition("Włocławek", new GPSPosition(new GPSLongitude(19, 03, 36), new GPSLatitude(52, 39, 36))));
			cityList.Add(new NamedGPSPosition("Wodzisław Śląski", new GPSPosition(new GPSLongitude(18, 28, 12), new GPSLatitude(50, 00, 00))));
			cityList.Add(new NamedGPSPosition("Wołomin", new GPSPosition(new GPSLongitude(21, 13, 48), new GPSLatitude(52, 20, 24))));
			cityList.Add(new NamedGPSPosition("Wrocław", new GPSPosition(new GPSLongitude(17, 01, 48), new GPSLatitude(51, 06, 36))));
			cityList.Add(new NamedGPSPosition("Września", new GPSPosition(new GPSLongitude(17, 34, 48), new GPSLatitude(52, 19, 12))));
			cityList.Add(new NamedGPSPosition("Wyszków", new GPSPosition(new GPSLongitude(21, 27, 00), new GPSLatitude(52, 36, 00))));
			cityList.Add(new NamedGPSPosition("Zabrze", new GPSPosition(new GPSLongitude(18, 46, 48), new GPSLatitude(50, 18, 00))));
			cityList.Add(new NamedGPSPosition("Zakopane", new GPSPosition(new GPSLongitude(19, 57, 36), new GPSLatitude(49, 17, 24))));
			cityList.Add(new NamedGPSPosition("Zambrów", new GPSPosition(new GPSLongitude(22, 14, 24), new GPSLatitude(52, 58, 48))));
			cityList.Add(new NamedGPSPosition("Zamość", new GPSPosition(new GPSLongitude(23, 15, 36), new GPSLatitude(50, 43, 48))));
			cityList.Add(new NamedGPSPosition("Zawiercie", new GPSPosition(new GPSLongitude(19, 25, 12), new GPSLatitude(50, 29, 24))));
			// Ząbki comes after Zawiercie and before Zduńska Wola because ą sorts right after a.
			// This is the same rule that places the Ż names at the very end.
			cityList.Add(new NamedGPSPosition("Ząbki", new GPSPosition(new GPSLongitude(21, 06, 36), new GPSLatitude(52, 17, 24))));
			cityList.Add(new NamedGPSPosition("Zduńska Wola", new GPSPosition(new GPSLongitude(18, 56, 24), new GPSLatitude(51, 36, 36))));
			cityList.Add(new NamedGPSPosition("Zgierz", new GPSPosition(new GPSLongitude(19, 24, 36), new GPSLatitude(51, 52, 12))));
			cityList.Add(new NamedGPSPosition("Zgorzelec", new GPSPosition(new GPSLongitude(15, 0, 36), new GPSLatitude(51, 9, 00))));
			cityList.Add(new NamedGPSPosition("Zielona Góra", new GPSPosition(new GPSLongitude(15, 29, 24), new GPSLatitude(51, 56, 24))));
			cityList.Add(new NamedGPSPosition("Żagań", new GPSPosition(new GPSLongitude(15, 18, 00), new GPSLatitude(51, 37, 12))));
			cityList.Add(new NamedGPSPosition("Żary", new GPSPosition(new GPSLongitude(15, 07, 48), new GPSLatitude(51, 39, 00))));
			cityList.Add(new NamedGPSPosition("Żory", new GPSPosition(new GPSLongitude(18, 41, 24), new GPSLatitude(50, 04, 12))));
			cityList.Add(new NamedGPSPosition("Żyrardów", new GPSPosition(new GPSLongitude(20, 27, 00), new GPSLatitude(52, 03, 36))));
			// This is the last named entry. The combo box gets as many items as cityList holds at
			// this point, counting the placeholder.
			cityList.Add(new NamedGPSPosition("Żywiec", new GPSPosition(new GPSLongitude(19, 10, 48), new GPSLatitude(49, 52, 12))));

            // Copies the list in order, so item i of comboBox7 is the same object as cityList[i].
            // A selected index therefore maps straight back to its named position.
            for (int i = 0; i < cityList.Count; i++)
				comboBox7.Items.Add(cityList[i]);

			// Moving the selection from -1 to 0 raises SelectedIndexChanged in WinForms. Any
			// handler attached to comboBox7 runs now, with the placeholder selected.
			comboBox7.SelectedIndex = 0;			
			
            // The project's current device type is the starting value for newDeviceType.
            newDeviceType = project.Device.DeviceType;
            // Appends the device and project names to the designer title. For example, a title
            // "Nastawy" with device name "D" and project name "P" becomes "Nastawy D - P". The
            // bare title is still held in defaultFormName.
            Text += " " + Device.Name + " - " + project.ProjectName;
            ((ISupportValueModyfication)Device).BeginModyfication();


            // Everything from here up to EndModyfication runs inside the modification scope opened
            // just above. Each channel's two panels take the channel's Enabled flag once, here.
            // Channel 1 is collection index 0 and channel 2 is index 1.
            PanelCorrectionsCH1.Enabled = Device.ChannelCollection[0].Enabled;
            PanelNightBreakCH1.Enabled = Device.ChannelCollection[0].Enabled;
            // Channel 2's correction and night-break panels follow ChannelCollection[1] in the
            // same way that channel 1's panels follow index 0.
            PanelCorrectionsCH2.Enabled = Device.ChannelCollection[1].Enabled;
            PanelNightBreakCH2.Enabled = Device.ChannelCollection[1].Enabled;

            // Only Extended and Standard are mapped to radio buttons. Any other mode leaves both
            // buttons as the designer set them.
            switch (Device.ModeOfOperation.OperationMode)
            {
                // Extended selects radioButton1.
                case ModeOfOpeartion.Mode.Extended:
                    radioButton1.Checked = true;
                    break;
                // Standard selects radioButton2.
                case ModeOfOpeartion.Mode.Standard:
                    radioButton2.Checked = true;
                    break;
            }

            // The device's ModeOfOperation and NightBreakDeactivation objects now hold references
            // to handlers on this form. Their Changed events reach the form from this point on.
            // This includes any changes raised by the bindings made later in this constructor.
            Device.ModeOfOperation.Changed += ModeOfOperation_Changed;
            Device.NightBreakDeactivation.Changed += NightBreakDeactivation_Changed;

            // localizationControl1 receives the device's own Localization object. mapControl1 gets
            // the same object further down, so both work on one shared localization.
            localizationControl1.Localization = Device.Localization;
            // The latitude limits come from the localization's GPS area. The minimum is the area
            // position's latitude, and the maximum is that latitude plus the area height. For
            // example, a position latitude of 49 and a height of 6 give a range from 49 to 55.
            gpsLatitudeControl1.MinValue = Device.Localization.GPSArea.Position.Latitude;
            gpsLatitudeControl1.MaxValue = Device.Localization.GPSArea.Position.Latitude + Device.Localization.GPSArea.Height;
            // The longitude limits use the area position's longitude and the area width in the
            // same way. For example, a position of 14 and a width of 10 give a range from 14 to
            // 24.
            gpsLongitudeControl1.MinValue = Device.Localization.GPSArea.Position.Longitude;
            gpsLongitudeControl1.MaxValue = Device.Localization.GPSArea.Position.Longitude + Device.Localization.GPSArea.Width;

            switch (Device.ModeOfOperation.OperationMode)
            {
                // Extended again maps to radioButton1.
                case ModeOfOpeartion.Mode.Extended:
                    radioButton1.Checked = true;
                    break;
                // Standard again maps to radioButton2.
                case ModeOfOpeartion.Mode.Standard:
                    radioButton2.Checked = true;
                    break;
            }

            // The three holiday options are copied once into plain check boxes. Unlike the
            // controls below, they receive a bool rather than an object reference, so nothing here
            // writes a change back to the device.
            checkBox1.Checked = Device.NightBreakDeactivation.DeactivateNightBreakInHolidays;
            checkBox4.Checked = Device.NightBreakDeactivation.DeactivateNightBreakInDayBeforeHoliday;
            checkBox5.Checked = Device.NightBreakDeactivation.DeactivateNightBreakInDayAfterHoliday;

            // The editor and the graph get the same NightBreak object, so both show one shared
            // value. The winter and summer night breaks are bound the same way.
            nightBreakControlChannel1.NightBreak = Device.ChannelCollection[0].NightBreak;
            // The winter editor gets channel 1's NightBreakWinter object, which the winter graph
            // also receives just below.
            nightBreakControlChannel1Winter.NightBreak = Device.ChannelCollection[0].NightBreakWinter;
            // The summer editor gets channel 1's NightBreakSummer object, which the summer graph
            // also receives just below.
            nightBreakControlChannel1Summer.NightBreak = Device.ChannelCollection[0].NightBreakSummer;
            // Each graph gets the same object as its matching editor above, so both controls read
            // and change one shared value.
            nightBreakGraphControlChannel1.NightBreak = Device.ChannelCollection[0].NightBreak;
            // The winter graph shares channel 1's NightBreakWinter with
            // nightBreakControlChannel1Winter.
            nightBreakGraphControlChannel1Winter.NightBreak = Device.ChannelCollection[0].NightBreakWinter;
            // The summer graph shares channel 1's NightBreakSummer with
            // nightBreakControlChannel1Summer.
            nightBreakGraphControlChannel1Summer.NightBreak = Device.ChannelCollection[0].NightBreakSummer;

            // Index 1 means the device must have at least two channels, or this throws
            // ArgumentOutOfRangeException.
            nightBreakControlChannel2.NightBreak = Device.ChannelCollection[1].NightBreak;
            // Channel 2's winter editor is bound to ChannelCollection[1].NightBreakWinter.
            nightBreakControlChannel2Winter.NightBreak = Device.ChannelCollection[1].NightBreakWinter;
            // Channel 2's summer editor is bound to ChannelCollection[1].NightBreakSummer.
            nightBreakControlChannel2Summer.NightBreak = Device.ChannelCollection[1].NightBreakSummer;
            // Channel 2's graphs share each object with its matching channel 2 editor, just as the
            // channel 1 pairs do.
            nightBreakGraphControlChannel2.NightBreak = Device.ChannelCollection[1].NightBreak;
            // The channel 2 winter graph shares NightBreakWinter with
            // nightBreakControlChannel2Winter.
            nightBreakGraphControlChannel2Winter.NightBreak = Device.ChannelCollection[1].NightBreakWinter;
            // The channel 2 summer graph shares NightBreakSummer with
            // nightBreakControlChannel2Summer.
            nightBreakGraphControlChannel2Summer.NightBreak = Device.ChannelCollection[1].NightBreakSummer;


            // Controls 1 and 2 belong to channel 1, controls 3 and 4 to channel 2.
            correctionControl1.Correction = Device.ChannelCollection[0].SunriseCorrection;
            // The odd-numbered control edits the sunrise correction and the even-numbered one
            // edits the sunset correction.
            correctionControl2.Correction = Device.ChannelCollection[0].SunsetCorrection;

            // Channel 2 follows the same sunrise-then-sunset order, taken from
            // ChannelCollection[1].
            correctionControl3.Correction = Device.ChannelCollection[1].SunriseCorrection;
            // The sunset correction of channel 2 goes to correctionControl4.
            correctionControl4.Correction = Device.ChannelCollection[1].SunsetCorrection;

            // The seasonal corrections follow the same channel split as the corrections above.
            seasonCorrectionValueControl1.SeasonalCorrection = Device.ChannelCollection[0].SunriseSeasonCorrection;
            // Control 2 holds channel 1's sunset seasonal correction, matching correctionControl2.
            seasonCorrectionValueControl2.SeasonalCorrection = Device.ChannelCollection[0].SunsetSeasonCorrection;
            // Controls 3 and 4 hold channel 2's sunrise and sunset seasonal corrections.
            seasonCorrectionValueControl3.SeasonalCorrection = Device.ChannelCollection[1].SunriseSeasonCorrection;
            // Control 4 takes channel 2's sunset seasonal correction, the last of the four.
            seasonCorrectionValueControl4.SeasonalCorrection = Device.ChannelCollection[1].SunsetSeasonCorrection;

            // The map shares the Localization object already given to localizationControl1. A
            // position set on the map and one set in the localization control act on the same
            // object.
            mapControl1.Localization = Device.Localization;
            // The coordinate fields start at the map's position, which radioButton5 restores.
            mapControl1_GpsPositionChanged(mapControl1, EventArgs.Empty);
            // The selected-days editor receives the SelectedDays object owned by
            // NightBreakDeactivation. Edits there change that object directly.
            selectedDaysControl1.SelectedDays = Device.NightBreakDeactivation.SelectedDays;

            // The graph receives the whole NightBreakDeactivation object, the same one whose
            // Changed event was hooked earlier.
            hddhGraph1.Value = Device.NightBreakDeactivation;

            // Calls the handler directly so that mode-dependent state on the form matches the
            // current mode at once, without waiting for a Changed event. The device's
            // ModeOfOperation object is passed as the sender.
            ModeOfOperation_Changed(Device.ModeOfOperation, EventArgs.Empty);

            // Captures what Device.Read returns after all the bindings above and the handler call.
            // It comes before the once-command bindings below and before the modification scope is
            // closed.
            initialMemoryImage = Device.Read();

            // Each channel's once command goes to its own control: index 0 to control 1 and index
            // 1 to control 2. These two bindings happen after the memory image was taken.
            onceCommandControl1.Command = Device.ChannelCollection[0].OnceCommand;
            onceCommandControl2.Command = Device.ChannelCollection[1].OnceCommand;

            ((ISupportValueModyfication)Device).EndModyfication(false);

            // The tree is linked to the panels only after every control is bound and the
            // modification scope is closed. This is the final step of construction.
            LinkTreeViewWithPanelManager();
        }
        #endregion
    }
}
