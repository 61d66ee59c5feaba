/*
 * Tests the dialog's jobs apart from code generation, each on its own copy of the sample run
 * through HostRun. They cover the project and container it shows on opening, and the grid it fills
 * for an entity set. They also cover the jquery references it adds to the shared layout once its
 * prompt is answered Yes, and two cases where no dialog is shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Xunit;

namespace MVCGenerator.Tests
{
    public class JobTests
    {
        static T Control<T>(Form1 form, string name) where T : Control
        {
            // Single throws when no control, or more than one, has the name, including nested
            // controls, since Find searches children.
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void OpenShowsTheProjectAndContainerOfTheSolution()
        {
            string project = null, container = null;
            Form1 form = HostRun.Open(HostRun.CopySample(), f =>
            {
                project = Control<ComboBox>(f, "cboProject").Text;
                container = Control<ComboBox>(f, "cboEntityClass").Text;
            });

            Assert.NotNull(form);
            Assert.Equal("Shop", project);
            Assert.Equal("ShopEntities", container);
        }

        [Fact]
        public void PickingAnEntitySetFillsTheGridWithItsLookup()
        {
            DataGridViewRow category = null;
            int rows = 0;
            HostRun.Open(HostRun.CopySample(), f =>
            {
                Control<ComboBox>(f, "cboModelClass").SelectedItem = "Products";
                DataGridView grid = Control<DataGridView>(f, "grd");
                rows = grid.Rows.Count;
                category = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "CategoryID");
            });

            Assert.Equal(5, rows);
            // The CategoryID row's lookup defaults come from the model's association: the Category
            // table keyed by CategoryID.
            Assert.Equal("Category", category.Cells[GridChoiceCells.LinkedTableColumnIndex].Value);
            Assert.Equal("CategoryID", category.Cells[GridChoiceCells.KeyColumnIndex].Value);
            Assert.NotNull(category.Cells[GridChoiceCells.DisplayColumnIndex].Value);
        }

        [Fact]
        public void CheckSharedLayoutAddsTheMissingReferencesBeforeHead()
        {
            string sln = HostRun.CopySample();
            string log = null;
            string prompt = null;
            HostRun.Open(sln, f =>
            {
                Control<Button>(f, "cmdCheckForValidation").PerformClick();
                log = Control<TextBox>(f, "textBox1").Text;
            }, box => { prompt = box.Text; return DialogResult.Yes; });

            string layout = File.ReadAllText(Path.Combine(Path.GetDirectoryName(sln), "Shop", "Views", "Shared", "_Layout.cshtml"));
            // Only the text before </head> is searched, so each reference must land inside the
            // head, not merely somewhere in the layout.
            string head = layout.Substring(0, layout.IndexOf("</head>"));
            Assert.Equal("Add jquery references", prompt);
            foreach (string reference in new[] { "jquery.unobtrusive-ajax.min.js", "jquery.validate.min.js", "jquery.validate.unobtrusive.min.js", "jquery-ui-1.8.11.min.js", "jquery.ui.all.css" })
            {
                Assert.Contains("Missing: " + reference, log);
                Assert.Contains("Added: " + reference, log);
                Assert.Contains(reference, head);
            }
        }

        [Fact]
        public void ASolutionWithoutModelsIsRefusedWithAMessage()
        {
            string sln = HostRun.CopySample();
            File.Delete(Path.Combine(Path.GetDirectoryName(sln), "Shop", "ShopModel.edmx"));
            int boxes = 0;

            Form1 form = HostRun.Open(sln, f => { }, box => { boxes++; return DialogResult.OK; });

            // Null means the dialog never became visible. Exactly one message box was answered
            // before the host gave up.
            Assert.Null(form);
            Assert.Equal(1, boxes);
        }

        [Fact]
        public void TheDialogClosesAtOnceOutsideDesignMode()
        {
            // setup switches the host debugger to run mode before Host.Run, so the dialog closes
            // before the timer ever finds it visible.
            Form1 form = HostRun.Open(HostRun.CopySample(), f => { }, null, dte => dte.HostDebugger.Mode = dbgDebugMode.dbgRunMode);

            Assert.Null(form);
        }
    }
}
