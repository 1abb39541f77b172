/*
 * Tracks one cell's life: ageOneCycle rolls disease through makeSick, counts sick cycles and, with
 * aging on, kills the cell after three life stages, which getLifeStage reads from its age. Stage
 * length, disease odds, days to die and the aging switch are static, so each constructor
 * overwrites them for every organism.
 */
using System;

namespace GameOfLife2
{
    [Serializable]
    public class Organism
    {
        /// <summary>
        /// Shared by all organisms.
        /// </summary>
        static Random rand = new Random();

        private bool alive;

        private int ageInCycles;

        private static int cyclesPerLifeStage;

        private static bool aging;

        private bool sick;

        private int daysWithDisease;

        private static int daysToDieWithDisease;

        private static double diseaseProb;

        public Organism()
        {
            Organism.aging = true;
            this.alive = true;
            this.sick = false;
            this.ageInCycles = 0;
            Organism.cyclesPerLifeStage = 2;
            Organism.daysToDieWithDisease = 1;
            this.daysWithDisease = 0;
            Organism.diseaseProb = 0.0005D;
        }

        public Organism(bool alive, int cyclesPerLifeStage, int daysToDieWithDisease, double diseaseProb, bool aging)
        {
            this.alive = alive;
            Organism.aging = aging;
            this.sick = false;
            this.ageInCycles = 0;
            Organism.cyclesPerLifeStage = cyclesPerLifeStage;
            Organism.daysToDieWithDisease = daysToDieWithDisease;
            this.daysWithDisease = 0;
            Organism.diseaseProb = diseaseProb;
        }

        public virtual void ageOneCycle()
        {
            if (this.alive)
            {
                // Sickness starts uncounted and the counter rises only on later cycles, so with
                // daysToDieWithDisease 1 a cell that falls sick in one cycle dies in the next.
                if (!this.sick)
                {
                    this.sick = this.makeSick();
                }
                else
                {
                    this.daysWithDisease = this.daysWithDisease + 1;
                }

                if (this.daysWithDisease == Organism.daysToDieWithDisease)
                {
                    this.alive = false;
                    return;
                }

                if (Organism.aging == true)
                {
                    // With cyclesPerLifeStage 2 the cell dies on the call that finds age 6, its
                    // seventh aged cycle, and the age still rises on that call.
                    if (this.ageInCycles == 3 * Organism.cyclesPerLifeStage)
                    {
                        this.alive = false;
                    }
                    else
                    {
                        this.alive = true;
                    }

                    this.ageInCycles = this.ageInCycles + 1;
                }
            }
        }

        private bool makeSick()
        {
            // Next(10000) gives 0 to 9999, so newsick steps from 0 to 0.9999 by 0.0001; about five
            // values fall under the default 0.0005, and all fall under 1.
            double newsick = Organism.rand.Next(10000) * 0.0001D;
            return newsick < Organism.diseaseProb;
        }

        public virtual int getLifeStage()
        {
            int stage = 0;
            // With cyclesPerLifeStage 2, ages 0 to 2 are stage 1, 3 to 4 stage 2 and 5 on stage 3,
            // so the first stage holds one cycle more.
            if (this.ageInCycles <= Organism.cyclesPerLifeStage)
            {
                stage = 1;
            }
            else if (this.ageInCycles <= 2 * Organism.cyclesPerLifeStage)
            {
                stage = 2;
            }
            else
            {
                stage = 3;
            }

            return stage;
        }

        /// <summary>
        /// Stage 4 means sick rather than a life stage. Other stages are reached by aging one cycle
        /// at a time, so disease may also be rolled along the way. A cell that dies on the way, or
        /// doesn't age, stays where it stopped.
        /// </summary>
        public virtual void setStage(int newStage)
        {
            if (newStage == 4)
            {
                this.setSick(true);
            }
            else
            {
                // Age only rises, so asking for an earlier stage, or a number other than 1 to 4,
                // keeps aging the cell until it dies.
                while (this.alive && Organism.aging && this.getLifeStage() != newStage)
                {
                    this.ageOneCycle();
                }
            }
        }

        public virtual bool getSick()
        {
            return this.sick;
        }

        public virtual bool getAlive()
        {
            return this.alive;
        }

        public virtual void setAlive(bool live)
        {
            this.alive = live;
        }

        public virtual void setSick(bool diseased)
        {
            this.sick = diseased;
        }
    }
}
