using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using GameOfLife2;
using Xunit;

namespace GameOfLife2.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void WindowOpensWithItsIconsAndSettingsAndClosesWritingThemBack()
        {
            // Set true first, so the false read after Show shows that opening the window sets it.
            main_Window.settingAllowSpawning = true;
            using (var window = new main_Window())
            {
                window.Show();
                Assert.NotNull(Access.Get<PictureBox>(window, "picSettings").Image);
                Assert.False(main_Window.settingAllowSpawning);
                window.Close();
            }
            // settings.xml is read and written in the working directory.
            Assert.Contains("<AllowSpawning>False</AllowSpawning>", File.ReadAllText("settings.xml"));

            // A missing or empty settings file, or one with no row, starts with spawning off and
            // is written anew at close.
            foreach (string text in new[] { null, "", "<settings/>" })
            {
                // File.Delete doesn't throw when the file is missing.
                File.Delete("settings.xml");
                if (text != null)
                    File.WriteAllText("settings.xml", text);
                main_Window.settingAllowSpawning = true;
                using (var window = new main_Window())
                {
                    // Calling the handlers directly runs load and close without showing the
                    // window.
                    Access.Call(window, "main_Window_Load", window, System.EventArgs.Empty);
                    Assert.False(main_Window.settingAllowSpawning);
                    Access.Call(window, "main_Window_FormClosing", window, new FormClosingEventArgs(CloseReason.UserClosing, false));
                }
                Assert.Contains("<AllowSpawning>False</AllowSpawning>", File.ReadAllText("settings.xml"));
            }
        }

        [Fact]
        public void ClickOnTheGridPlacesACellAndAClickPastItsCellsDoesNothing()
        {
            using (var window = new main_Window())
            {
                var grid = Access.Get<Environment>(window, "gridHandle");
                // Pixel (15, 55) lies in cell (1, 5); 503 is past the last cell on either axis and
                // must be ignored.
                foreach (var point in new[] { new[] { 15, 55 }, new[] { 503, 55 }, new[] { 15, 503 } })
                    Access.Call(window, "environment_Window_MouseDown", window, new MouseEventArgs(MouseButtons.Left, 1, point[0], point[1], 0));

                // Cell (1, 5) sits at 1 * 50 + 5 = 55 in the snapshot.
                Assert.Equal(new string('.', 55) + "1" + new string('.', 2444), Access.Snapshot(grid));
            }
        }

        [Fact]
        public void SpeedBoxMovesTheTrackbarAndIntervalAndPutsBadTextBack()
        {
            using (var window = new main_Window())
            {
                var speed = Access.Get<TextBox>(window, "txtSpeed");
                speed.Text = "1200";
                Access.Call(window, "txtSpeed_Leave", window, System.EventArgs.Empty);
                Assert.Equal(1200, Access.Get<TrackBar>(window, "trackSpeed").Value);
                Assert.Equal(1200, window.getInterval());
                Assert.Equal(1200, Access.Get<Timer>(window, "simulation_Timer").Interval);

                // "2001" is a number but outside the range the box accepts.
                foreach (string bad in new[] { "abc", "2001" })
                {
                    speed.Text = bad;
                    Access.Call(window, "txtSpeed_Leave", window, System.EventArgs.Empty);
                    // Bad text is replaced with the last accepted value, and the interval keeps
                    // it.
                    Assert.Equal("1200", speed.Text);
                    Assert.Equal(1200, window.getInterval());
                }
            }
        }

        [Fact]
        public void SavedSimulationLoadsBackWithItsCellsAndRules()
        {
            var saved = new Environment();
            saved.setDiseaseProb(0);
            saved.setRules(2, 5, 1);
            saved.clickCell(10, 10);
            saved.clickCell(11, 10);
            // A step before saving makes the rules shape the state that must survive the round
            // trip.
            saved.updateGrid();
            saved.clickCell(30, 30, 4);
            string file = Path.GetTempFileName();
            using (Stream stream = File.Create(file))
                new BinaryFormatter().Serialize(stream, saved);

            using (var window = new main_Window())
            {
                Access.Get<OpenFileDialog>(window, "openFileDialog").FileName = file;
                var args = new CancelEventArgs();
                // Setting FileName and calling the FileOk handler loads the file without opening
                // the dialog.
                Access.Call(window, "openFileDialog_FileOk", window, args);

                Assert.False(args.Cancel);
                var loaded = Access.Get<Environment>(window, "gridHandle");
                Assert.Equal(Access.Snapshot(saved), Access.Snapshot(loaded));
                Assert.Equal(new[] { 2, 5, 1 }, new[] { loaded.getRule1(), loaded.getRule2(), loaded.getRule3() });
                Assert.Equal(0, loaded.getDiseaseProb());
            }
            File.Delete(file);
        }
    }
}
