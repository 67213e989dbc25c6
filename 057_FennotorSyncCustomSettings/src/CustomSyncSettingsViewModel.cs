/*
 * Holds the register selection shown in the editor and maps it to and from CustomSyncSettings:
 * Load rebuilds the fixed register list from Settings, and Save writes it back. The attribute adds
 * change notification, so replacing Registers updates bound views.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using PropertyChanged;

namespace Fennotor.Sync.Custom.Settings
{
    [AddINotifyPropertyChangedInterface]
    public class CustomSyncSettingsViewModel
    {
        private CustomSyncSettings settings;
        private ObservableCollection<Register> registers;

        /// <summary>
        /// The getter never returns null, because a null field is replaced by a new default object.
        /// Assigning a different object reloads Registers at once.
        /// </summary>
        public CustomSyncSettings Settings { get { if (settings == null) settings = new CustomSyncSettings(); return settings; } set { if (object.Equals(settings, value)) return; settings = value; Load(); } }
        public ObservableCollection<Register> Registers { get => registers; set { if (object.Equals(Registers, value)) return; registers = value; } }

        public CustomSyncSettingsViewModel()
        {
            Load();
        }

        public void Load()
        {
            // Every known register starts disabled; only the join below turns entries on.
            var vareregisters = new[]
            {
                new Register() {Name="Employee",Description="Ansatt", IsEnabled=false },
                new Register() {Name="Order",Description="Ordre", IsEnabled=false },
                new Register() {Name="OrderContract",Description="Contracting", IsEnabled=false },
                new Register() {Name="Seller",Description="Selger", IsEnabled=false },
                new Register() {Name="Article",Description="Vare",IsEnabled=false},
                new Register() {Name="Customer",Description="Kunde", IsEnabled=false },
                new Register() {Name="SalaryType",Description="Lønnsart", IsEnabled=false },
                new Register() {Name="Dim1",Description="Prosjekt",IsEnabled=false},
                new Register() {Name="Dim2",Description="Avdeling",IsEnabled=false},
                new Register() {Name="Dim3",Description="Dimensjon 3",IsEnabled=false},
                new Register() {Name="Dim4",Description="Dimensjon 4",IsEnabled=false},
                new Register() {Name="Dim5",Description="Dimensjon 5",IsEnabled=false},
                new Register() {Name="Dim6",Description="Dimensjon 6",IsEnabled=false},
                new Register() {Name="Dim7",Description="Dimensjon 7",IsEnabled=false},
                new Register() {Name="Dim8",Description="Dimensjon 8",IsEnabled=false},
                new Register() {Name="Dim9",Description="Dimensjon 9",IsEnabled=false},
                new Register() {Name="Dim10",Description="Dimensjon 10",IsEnabled=false},
            };

            // Inner join on Name: a settings entry {Order, true} enables Order, names not in this
            // list are dropped, and listed registers missing from settings stay disabled.
            foreach (var item in vareregisters.Join(Settings.Registers, x => x.Name, y => y.Name, (x, y) => new { Current = x, Settings = y }))
            {
                item.Current.IsEnabled = item.Settings.Enabled;
            }

            // A new collection is assigned rather than edited in place, which discards any unsaved
            // edits.
            Registers = new ObservableCollection<Register>(vareregisters);
        }

        public void Save()
        {
            // Writes all 17 registers, disabled ones included, keeping only Name and the flag;
            // Description is not stored.
            Settings.Registers = Registers.Select(x => new CustomSyncSettings.Register() { Name = x.Name, Enabled = x.IsEnabled }).ToList();
        }

        /// <summary>
        /// One editable row; Name is the key matched against stored settings.
        /// </summary>
        public class Register
        {
            public string Name { get; set; }
            public string Description { get; set; }
            public bool IsEnabled { get; set; }
        }
    }
}
