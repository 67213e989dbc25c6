/*
 * Tests the shared helper libraries through round trips. Key cards, checksum encryption and layout
 * text read back as written, and saved column selector state and form and grid preferences are
 * applied again. Layout tables set controls and grid columns, and the SQL filter manager turns
 * criteria into parameterised or inlined WHERE text and a description.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fennotor.Common.UniInterop;
using Fennotor.Common.UniInterop.Layouts;
using Fennotor.Common.UserInterfaces.Settings;
using Fennotor.Common.Utils;
using Fennotor.Common.Utils.Controls;
using Fennotor.Common.Utils.Filters;
using Xunit;

namespace Backend.Tests
{
    public class CommonLibrariesTests
    {
        /// <summary>
        /// The attribute gives Name the header Navn in layout text, while Value, having none, is
        /// headed by its property name.
        /// </summary>
        public class LayoutRow
        {
            [LayoutColumn("Navn")]
            public string Name { get; set; }
            public string Value { get; set; }
        }

        [Fact]
        public void UniInterop_KeyCardsAndLayoutsRoundTripThroughUniText()
        {
            // The card text holds only ASCII letters and digits, and it must read back, with the
            // same password, to an equal dictionary.
            var card = KeyCard.FromDictionary(new Dictionary<string, string> { { "Client", "5" }, { "Modules", "Timereg;Payroll" } });
            card.Password = "secret";
            var text = card.GetCard();
            Assert.Matches("^[0-9A-Za-z]+$", text);
            Assert.Equal(card.ToDictionary(), KeyCard.FromString(text, "secret").ToDictionary());

            // Encrypt pads to the given length with zero bytes, which Decrypt drops again.
            var encrypted = UniCrypt.EncryptWithChecksum("hemmelig", "key", 20, null);
            Assert.Equal(21, encrypted.Length);
            Assert.Equal("hemmelig", UniCrypt.DecryptWithChecksum(encrypted, "key", null));

            // Expected layout text has the header row first, then one row per item, with fields
            // split by U+0006 and rows by U+0007.
            var layout = LayoutUtils.SerializeLayout(new[] { new LayoutRow { Name = "A", Value = "1" }, new LayoutRow { Name = "B", Value = "2" } });
            Assert.Equal("Navn\u0006Value\u0007A\u00061\u0007B\u00062", layout);
            Assert.Equal(new[] { "A=1", "B=2" }, LayoutUtils.DeserializeLayout<LayoutRow>(layout).Select(r => r.Name + "=" + r.Value));
        }

        [Fact]
        public void ColumnSelector_StateFileRestoresOrderAndVisibilityOnTheGrid()
        {
            // The file saves B shown, Gone shown and A hidden. Loading it into A, C, B drops Gone,
            // which the current list lacks, takes B and A in saved order, and appends C.
            var saved = new DataGridViewColumnSelectorItemCollection { new SelectorItem("B", true), new SelectorItem("Gone", true), new SelectorItem("A", false) };
            var file = Path.GetTempFileName();
            saved.SaveStateFile(file);

            // Saved names come first in saved order, items the file does not name follow.
            var current = new DataGridViewColumnSelectorItemCollection { new SelectorItem("A", true), new SelectorItem("C", true), new SelectorItem("B", false) };
            Assert.True(current.LoadStateFile(file));
            File.Delete(file);
            Assert.Equal(new[] { "B", "A", "C" }, current.Select(i => i.Name));

            using (var grid = new DataGridView())
            {
                grid.Columns.Add("A", "A");
                grid.Columns.Add("C", "C");
                grid.Columns.Add("B", "B");
                // (Mono's DataGridView does not reorder DisplayIndex as .NET does, so only Visible is checked.)
                current.Apply(grid);
                // B ends shown because the loaded file replaced the list's own hidden value, and C
                // keeps its own visibility.
                Assert.Equal(new[] { true, false, true }, new[] { "B", "A", "C" }.Select(n => grid.Columns[n].Visible));
            }
        }

        [Fact]
        public void FormAndGridPreferences_ComeBackFromTheirXml()
        {
            using (var form = new Form { StartPosition = FormStartPosition.Manual })
            using (var grid = new DataGridView())
            {
                form.SetBounds(10, 20, 300, 200);
                grid.Columns.Add("A", "A");
                grid.Columns["A"].Width = 77;
                // The form's bounds and the grid's column width are captured as XML and then
                // changed; applying the parsed XML must restore them.
                var formXml = new FormPreference(form).ToXmlString();
                var gridXml = new DataGridViewColumnPreferenceCollection(grid).ToXmlString();

                form.SetBounds(0, 0, 150, 100);
                grid.Columns["A"].Width = 30;
                formXml.FromXmlString<FormPreference>().Apply(form);
                gridXml.FromXmlString<DataGridViewColumnPreferenceCollection>().Apply(grid);
                Assert.Equal(new Rectangle(10, 20, 300, 200), form.Bounds);
                Assert.Equal(77, grid.Columns["A"].Width);

                // A minimized window is stored, but not restored as minimized.
                new FormPreference { Left = 10, Top = 20, Width = 300, Height = 200, WindowState = FormWindowState.Minimized }.Apply(form);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
            }
        }

        class LayoutForm : Form
        {
            public TextBox txtName = new TextBox();
        }

        /// <summary>
        /// The first array names the columns, and each further array is one row of text values in
        /// column order.
        /// </summary>
        static DataTable Table(string[] columns, params string[][] rows)
        {
            var table = new DataTable();
            foreach (var column in columns)
                table.Columns.Add(column);
            foreach (var row in rows)
                table.Rows.Add(row);
            return table;
        }

        [Fact]
        public void LayoutTables_SetUpControlsAndGridColumns()
        {
            using (var form = new LayoutForm())
            using (var grid = new DataGridView())
            {
                // A name without a dot sets the form's own property, and a dotted name sets a
                // property of the form field of that name; the texts 120 and Center must be
                // converted to int and to the enum.
                new ControlHelp(form).Setup(Table(new[] { "Name", "Value" },
                    new[] { "Text", "Timer" },
                    new[] { "txtName.Text", "Ola" },
                    new[] { "txtName.Width", "120" },
                    new[] { "txtName.TextAlign", "Center" }));
                Assert.Equal("Timer", form.Text);
                Assert.Equal("Ola", form.txtName.Text);
                Assert.Equal(120, form.txtName.Width);
                Assert.Equal(HorizontalAlignment.Center, form.txtName.TextAlign);

                // Unknown plain names are added; a regex row sets every matching column.
                grid.Columns.Add("B", "B");
                grid.Columns.Add("A", "A");
                // A keeps width 50, and only the regex row sets its visibility; C is added with
                // the header Cee and stays visible because the regex does not match it.
                new DataGridViewHelp(grid).Setup(Table(new[] { "Name", "HeaderText", "Width", "Visible" },
                    new[] { "A", "", "50", "" },
                    new[] { "C", "Cee", "", "" },
                    new[] { "regex:^[AB]$", "", "", "False" }));
                Assert.Equal(50, grid.Columns["A"].Width);
                Assert.Equal("Cee", grid.Columns["C"].HeaderText);
                Assert.Equal(new[] { false, false, true }, new[] { "A", "B", "C" }.Select(n => grid.Columns[n].Visible));
            }
        }

        [Fact]
        public void FilterManager_BuildsAParameterisedWhereFromTheCriteria()
        {
            using (var filter = new SimpleSqlFilterManager())
            {
                // Each parameter is the id plus a suffix: _From for equals, _Value for LIKE, _To
                // for an upper bound, and _Values_n for each IN item.
                filter.AddEquals("Nr1", "Nummer", "Nr", "5");
                filter.AddLike("Navn2", "Navn", "Name", "%ab%");
                filter.AddBetween("Dato3", "Dato", "Date", null, "2024-01-31");
                // With no lower bound and a blank upper bound there is no clause, so Tom4 shows up
                // in no string.
                filter.AddBetween("Tom4", "Tom", "X", null, " ");
                // Commas inside quotes do not split the list, so this gives two values: 1 and
                // 'a,b'.
                filter.AddIn("Type5", "Type", "Type", "1, 'a,b'");
                Assert.Equal("(Nr = @Nr1_From) AND (Name LIKE @Navn2_Value) AND (Date <= @Dato3_To) AND (Type IN (@Type5_Values_0, @Type5_Values_1))",
                    filter.GetFilterString());
                // The ids are joined by |, and true inlines the values instead of naming
                // parameters; the description uses captions and joins its entries with a comma.
                Assert.Equal("(Name LIKE '%ab%') AND (Type IN (1, 'a,b'))", filter.GetFilterString("Navn2|Type5", true));
                Assert.Equal("Nummer 5, Dato <= 2024-01-31", filter.GetDescriptionString("Nr1|Dato3"));

                // A negated filter leaves out what it names; a date is inlined quoted, in ISO form.
                filter.AddLike("Ikke6", "Ikke", "Name", "x%", true);
                filter.AddIn("Utenom7", "Utenom", "Type", "3", true);
                filter.AddBetween("Fra8", "Fra", "Date", new System.DateTime(2024, 1, 31), null, true);
                // Negation turns LIKE into NOT LIKE but wraps IN and between clauses in NOT (...),
                // and a between with only a lower bound becomes >=.
                Assert.Equal("(Name NOT LIKE 'x%') AND NOT (Type IN (3)) AND NOT (Date >= '2024-01-31T00:00:00.000')", filter.GetFilterString("Ikke6|Utenom7|Fra8", true));
            }
        }
    }
}
