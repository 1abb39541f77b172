/*
 * Checks, by reflection on private fields and handlers, that the settings window writes its boxes
 * into the main window's grid, with Apply keeping the window open and OK closing it, and that
 * later steps follow the new rules.
 */
using System.Windows.Forms;
using GameOfLife2;
using Xunit;

namespace GameOfLife2.Tests
{
    public class SettingsWindowTests
    {
        [Fact]
        public void ApplyAndOkSetTheRulesThatTheNextStepFollows()
        {
            // The static flag starts false so the later check shows that Apply set it from the
            // check box.
            main_Window.settingAllowSpawning = false;
            using (var window = new main_Window())
            {
                // The settings window is given the main window's own grid, so its changes are read
                // back from that same object.
                var grid = Access.Get<Environment>(window, "gridHandle");
                var settings = new settings_Window(window, grid);
                settings.Show();
                Access.Get<TextBox>(settings, "rule1_TextBox").Text = "2";
                Access.Get<TextBox>(settings, "rule2_TextBox").Text = "8";
                Access.Get<TextBox>(settings, "rule3_TextBox").Text = "0";
                Access.Get<TextBox>(settings, "cycles_Per_TextBox").Text = "1";
                Access.Get<TextBox>(settings, "cycles_Until_TextBox").Text = "3";
                Access.Get<TextBox>(settings, "prob_TextBox").Text = "0";
                Access.Get<CheckBox>(settings, "contagious_CheckBox").Checked = false;
                Access.Get<CheckBox>(settings, "chkAllowSpawn").Checked = true;

                Access.Call(settings, "apply_Settings_Click", settings, System.EventArgs.Empty);
                Assert.False(settings.IsDisposed);
                Assert.False(Access.Get<Button>(settings, "apply_Settings").Enabled);
                // The three rule boxes land in rules 1 to 3, and the two cycle boxes in the cycle
                // count and the days to die.
                Assert.Equal(new[] { 2, 8, 0, 1, 3 }, new[] { grid.getRule1(), grid.getRule2(), grid.getRule3(), grid.getCycles(), grid.getDaysToDie() });
                Assert.Equal(0, grid.getDiseaseProb());
                Assert.False(grid.getContagious());
                Assert.True(main_Window.settingAllowSpawning);

                Access.Get<CheckBox>(settings, "aging_CheckBox").Checked = false;
                // Aging is on for a new grid and is only turned off after Apply, so its value
                // shows that OK also writes the settings.
                Access.Call(settings, "set_Ok_Click", settings, System.EventArgs.Empty);
                Assert.True(settings.IsDisposed);
                Assert.False(grid.getAging());

                // Birth on 2 neighbours, and a lone cell lives on without aging.
                grid.clickCell(10, 10);
                grid.clickCell(11, 10);
                grid.clickCell(30, 30);
                // With birth on 2, (10,9) is born beside the pair, and with aging off the lone
                // cell at 30,30 is still at stage 1 after five steps.
                for (int i = 0; i < 5; i++)
                    grid.updateGrid();
                Assert.True(Access.Cell(grid, 10, 9).getAlive());
                Assert.True(Access.Cell(grid, 30, 30).getAlive());
                Assert.Equal(1, Access.Cell(grid, 30, 30).getLifeStage());
            }
        }
    }
}
