/*
 * Drives Environment directly through clickCell and updateGrid, and checks each cell through
 * Access, which reads the private cell array. Most grids come from NewGrid with disease
 * probability zero, so each step follows the rules alone; the one test that keeps a grid's own
 * probability seeds Organism's shared random source first.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using GameOfLife2;
using Xunit;

namespace GameOfLife2.Tests
{
    public class EnvironmentTests
    {
        /// <summary>A grid with no chance of disease, so that no random draw decides a step.</summary>
        private static Environment NewGrid()
        {
            var grid = new Environment();
            grid.setDiseaseProb(0);
            return grid;
        }

        /// <summary>
        /// Reads the arguments as flat x, y pairs and clicks each with kind 1, which the clicking
        /// test shows places a stage-1 cell.
        /// </summary>
        private static void Place(Environment grid, params int[] xy)
        {
            for (int i = 0; i < xy.Length; i += 2)
                grid.clickCell(xy[i], xy[i + 1], 1);
        }

        private static bool Alive(Environment grid, int x, int y)
        {
            return Access.Cell(grid, x, y).getAlive();
        }

        [Fact]
        public void BlinkerTurnsAndTurnsBackWhileBlockStays()
        {
            var grid = NewGrid();
            // A vertical blinker in column 10 and a 2×2 block at 30,30, far enough apart that
            // neither touches the other's neighbourhood.
            Place(grid, 10, 9, 10, 10, 10, 11, 30, 30, 31, 30, 30, 31, 31, 31);
            string start = Access.Snapshot(grid);

            grid.updateGrid();
            Assert.True(Alive(grid, 9, 10) && Alive(grid, 10, 10) && Alive(grid, 11, 10));
            // After one step the blinker lies along row 10: its ends had only one live neighbour
            // each, while (9,10) and (11,10) had three each.
            Assert.False(Alive(grid, 10, 9) || Alive(grid, 10, 11));
            Assert.True(Alive(grid, 30, 30) && Alive(grid, 31, 31));

            grid.updateGrid();
            // A blinker has period two, so the second step must give back the exact starting
            // snapshot, block included.
            Assert.Equal(start, Access.Snapshot(grid));
        }

        [Fact]
        public void CornersAndEdgesCountOnlyNeighboursInsideTheGrid()
        {
            var grid = NewGrid();
            // An L at each of two corners becomes a block; a line of three along an edge keeps its
            // middle and gains the one cell inside.
            Place(grid, 0, 0, 1, 0, 0, 1, 49, 49, 48, 49, 49, 48, 0, 20, 0, 21, 0, 22, 49, 20, 49, 21, 49, 22);

            grid.updateGrid();

            Assert.True(Alive(grid, 1, 1) && Alive(grid, 0, 0) && Alive(grid, 48, 48) && Alive(grid, 49, 49));
            Assert.True(Alive(grid, 0, 21) && Alive(grid, 1, 21) && Alive(grid, 49, 21) && Alive(grid, 48, 21));
            Assert.False(Alive(grid, 0, 20) || Alive(grid, 0, 22) || Alive(grid, 49, 20) || Alive(grid, 49, 22));
            // Two blocks of four plus two cells for each edge line make 12; any more would mean
            // cells outside these patterns came to life.
            Assert.Equal(12, Access.Snapshot(grid).Replace(".", "").Length);
        }

        [Fact]
        public void RulesSetWithSetRulesDecideBirthAndSurvival()
        {
            var grid = NewGrid();
            // Birth on 2, survival from 0 (the third argument) to 8 (the second).
            grid.setRules(2, 8, 0);
            Place(grid, 10, 10, 11, 10, 30, 30);

            grid.updateGrid();

            // The lone cell at 30,30 survives with zero neighbours because survival now starts at
            // 0.
            Assert.True(Alive(grid, 10, 10) && Alive(grid, 11, 10) && Alive(grid, 30, 30));
            // (10,9) and (11,11) each touch both cells of the pair, so two neighbours give a
            // birth; (9,9) and (29,29) touch only one and stay dead.
            Assert.True(Alive(grid, 10, 9) && Alive(grid, 11, 11));
            Assert.False(Alive(grid, 9, 9) || Alive(grid, 29, 29));
        }

        [Fact]
        public void AgingMovesCellsThroughTheStagesToDeathAndOffKeepsTheirStage()
        {
            var grid = NewGrid();
            Place(grid, 10, 10, 11, 10, 10, 11, 11, 11);
            var stages = new int[6];
            for (int i = 0; i < 6; i++)
            {
                grid.updateGrid();
                stages[i] = Access.Cell(grid, 10, 10).getLifeStage();
            }
            // The block never changes shape, so its stage moves only by aging: one stage every two
            // steps here.
            Assert.Equal(new[] { 1, 1, 2, 2, 3, 3 }, stages);
            grid.updateGrid();
            // The seventh step takes the stage-3 cell on, and it dies.
            Assert.False(Alive(grid, 10, 10));

            grid.clearEnvironment();
            grid.setAging(false);
            Place(grid, 10, 10, 11, 10, 10, 11, 11, 11);
            for (int i = 0; i < 10; i++)
                grid.updateGrid();
            Assert.True(Alive(grid, 10, 10));
            Assert.Equal(1, Access.Cell(grid, 10, 10).getLifeStage());
        }

        [Fact]
        public void SickCellDiesAfterItsDaysAndInfectsNeighboursOnlyWhenContagious()
        {
            foreach (bool contagious in new[] { true, false })
            {
                var grid = NewGrid();
                grid.setDaysToDieWithDisease(2);
                grid.setContagios(contagious);
                // The three healthy cells and the sick kind-4 cell at 10,10 form a block, so the
                // rules kill none of them and any death comes from disease.
                Place(grid, 11, 10, 10, 11, 11, 11);
                grid.clickCell(10, 10, 4);

                grid.updateGrid();
                Assert.True(Alive(grid, 10, 10));
                Assert.Equal(contagious, Access.Cell(grid, 11, 11).getSick());
                Assert.Equal(contagious, Access.Cell(grid, 10, 11).getSick());

                // With two days to die, the sick cell dies on the second step, while 11,11 still
                // lives whether or not it caught the disease.
                grid.updateGrid();
                Assert.False(Alive(grid, 10, 10));
                Assert.True(Alive(grid, 11, 11));
            }
        }

        [Fact]
        public void ClickingPlacesEachKindInItsColourAndRemovesALivingCell()
        {
            // setStage ages a Mid-life or Old cell one cycle at a time, drawing for disease on the
            // way; a fixed seed keeps those draws healthy.
            typeof(Organism).GetField("rand", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new Random(0));
            var grid = new Environment();
            for (int kind = 1; kind <= 4; kind++)
                grid.clickCell(kind, 5, kind);

            Assert.Equal(new[] { 1, 2, 3 }, new[] { 1, 2, 3 }.Select(k => Access.Cell(grid, k, 5).getLifeStage()));
            Assert.True(Access.Cell(grid, 4, 5).getSick());
            Bitmap image = grid.getGridImage();
            // The probes at x 15, 25 and 45 in row y 55 read the cells of kinds 1, 2 and 4, and
            // only the strongest colour channel is checked; the probe at x 55 finds no cell and a
            // fully transparent pixel.
            Color young = image.GetPixel(15, 55), middle = image.GetPixel(25, 55), sick = image.GetPixel(45, 55);
            Assert.True(young.G > young.R && young.G > young.B);
            Assert.True(middle.B > middle.R && middle.B > middle.G);
            Assert.True(sick.R > sick.G && sick.R > sick.B);
            Assert.Equal(0, image.GetPixel(55, 55).A);

            grid.clickCell(2, 5, 1);
            Assert.False(Alive(grid, 2, 5));
            grid.clearEnvironment();
            // 2500 dots is the whole 50 by 50 grid, all dead.
            Assert.Equal(new string('.', 2500), Access.Snapshot(grid));

            // A cell that falls sick and dies while it is aged to its stage, or that doesn't age,
            // stops there.
            foreach (bool aging in new[] { true, false })
            {
                var cell = new Organism(true, 2, 1, aging ? 1 : 0, aging);
                // setStage runs on a background thread joined with a five-second limit, so a loop
                // that never ends fails the test instead of hanging the run.
                var toOld = new Thread(() => cell.setStage(3)) { IsBackground = true };
                toOld.Start();
                Assert.True(toOld.Join(5000));
                Assert.Equal(!aging, cell.getAlive());
            }
        }
    }
}
