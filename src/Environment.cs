using System;
using java.util;
using java.io;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GameOfLife2 
{
	/// <summary>
	/// Environment.cs
	/// 
	/// Class of flat two-dimensional grid of Organisms with associated Drawing methods. "World" of 
	/// GameOfLife.
	/// 
	/// @see 		Organism
	/// </summary>
	[Serializable]
	public partial class Environment : java.io.Serializable
	{
		private Organism [][] grid;
		private int deadToLife;			// # of living neighbors needed to give birth to a cell
		private int lowNeighbors;		// # of neighbors needed NOT to die
		private int highNeighbors;		// # of neighbors needed NOT to die
		private int cyclesPerLifeStage; // # of cycles spent in each life stage before moval to next
		private int daysToDieWithDisease;// # of days an Organism can live with the disease
		private double diseaseProb;		// probability of an Organism becoming infected each cycle
		private bool contagious;		// true if disease is contagious, false if caused only by chance
		private bool aging;				// true Organisms age

		
		/// <summary>
		/// Default constructor for Environment.
		/// </summary>
		public Environment()
		{// Create a new grid
			grid = newGrid();
			// These defaults give the standard rules: birth on exactly 3 neighbours, and survival
			// on 2 or 3.
			deadToLife = 3;
			lowNeighbors = 2;
			highNeighbors = 3;
			cyclesPerLifeStage = 2;
			daysToDieWithDisease = 1;
			// This is the per-cycle chance of infection: about 1 in 2000.
			diseaseProb = .0005;
			contagious = true;
			aging = true;
		}
		
		
		/// <summary>
		/// Updates the cells on the grid based on the old rules and the arrival of the disease.
		/// </summary>
		public virtual void updateGrid()
		{
			// The order matters: every step below writes only into tempGrid, and grid is replaced
			// last. Until then, grid still holds the previous generation, which spreadDisease
			// reads for its neighbour checks.
			bool cellsAged;
			Organism[][] tempGrid = applyOrigionalRules();
			// make organisms age
			cellsAged = ageCells(tempGrid);
			// if disease is contagious, then activate
			if(contagious)
				// if we didn't age the cells, none can become sick yet
				if(cellsAged)	
					spreadDisease(tempGrid);
			
			// Swapping the reference is what commits the new generation. Nothing before this line
			// changes the contents of grid.
			grid = tempGrid;
		}// end updateGrid
		
		
		/// <summary>
		/// Makes the next generation by the rules held in this Environment, read from grid.
		/// </summary>
		/// <returns>a new grid; grid itself is left unchanged</returns>
		private Organism[][] applyOrigionalRules()
		{
			// Every slot starts dead; a survivor keeps its own Organism, so its age and sickness
			// carry on into ageCells.
			Organism[][] tempGrid = newGrid();
			for(int y = 0; y < grid.Length;y++)
			{
				for(int x = 0; x < grid[y].Length;x++)
				{
					int neighbors = getNeighbors(grid, y, x);
					if(grid[y][x].getAlive())
					{
						if(neighbors >= lowNeighbors && neighbors <= highNeighbors)
							tempGrid[y][x] = grid[y][x];
					}
					else if(neighbors == deadToLife)
						tempGrid[y][x] = new Organism(true, cyclesPerLifeStage, daysToDieWithDisease, diseaseProb, aging);
				}
			}// end for
			return tempGrid;
		}// end applyOrigionalRules
		
		
		/// <summary>
		/// Makes a 50 by 50 grid of dead Organisms.
		/// </summary>
		/// <returns>the new grid</returns>
		private Organism[][] newGrid()
		{
			Organism[][] tempGrid = new Organism[50][];
			for(int y = 0; y < tempGrid.Length;y++)
			{
				tempGrid[y] = new Organism[50];
				for(int x = 0; x < tempGrid[y].Length;x++)
					tempGrid[y][x] = new Organism(false, cyclesPerLifeStage, daysToDieWithDisease, diseaseProb, aging);
			}// end for
			return tempGrid;
		}// end newGrid
		
		
		/// <summary>
		/// This increases the age of each Organisms in the grid and checks to see if at least one is sick.
		/// </summary>
		/// <param name="tempGrid">the grid to be altered</param>
		/// <returns>true if at least one Organism is sick</returns>
		private bool ageCells(Organism[][] tempGrid)
		{
			// Aging continues over every living cell even after a sick one is found. Only the
			// sickness check is skipped.
			bool atLeastOneSick = false;
			for(int y = 0; y < tempGrid.Length;y++)
			{
				for(int x = 0; x < tempGrid[y].Length;x++)
					if(tempGrid[y][x].getAlive() == true)			
					{// age the cell
						 tempGrid[y][x].ageOneCycle();
						// if any cell is sick, we have to set atLeastOneSick to true
						if(!atLeastOneSick)
							if(tempGrid[y][x].getSick() == true)
								atLeastOneSick = true;
					}
			}// end for
			return atLeastOneSick;
		}// end ageCells
		
		
		/// <summary>
		/// Sets the state of the cells which have sick neighbors to "sick".
		/// </summary>
		/// <param name="tempGrid">the grid to be altered</param>
		public virtual void spreadDisease(Organism[][] tempGrid)
		{
			// Cells to infect are collected first and marked sick only after the scan. Because
			// sickNeighbors reads the old grid, a cell infected in this cycle cannot pass the
			// disease on until the next cycle.
			java.util.LinkedList questionCells = new java.util.LinkedList();
			for(int y = 0; y < tempGrid.Length;y++)
			{
				for(int x = 0; x < tempGrid[y].Length;x++)
					if(tempGrid[y][x].getAlive() == true)
						if(sickNeighbors(grid, y, x))
							questionCells.add(tempGrid[y][x]);				
			}			
			java.util.Iterator itr = questionCells.iterator();
			while(itr.hasNext())
				((Organism)(itr.next())).setSick(true);
		}// end spreadDisease
		
		
		/// <summary>
		/// Checks a cell to see if it has the required living neighbors to either live or be born.
		/// </summary>
		/// <param name="tempGrid">the grid to be tested</param>
		/// <param name="x">the x coordinate of the cell to count</param>		
		/// <param name="y">the y coordinate of the cell to count</param>
		/// <returns>the number of neighbors with life</returns>
		private int getNeighbors(Organism[][] tempGrid, int y, int x)
		{
			// start off at zero neighbors
			// if the middle is dead, it'll count itself
			int neighbors;
			// The scan below covers the cell itself. Starting a living cell at -1 cancels its own
			// count. Example: a living cell with 3 living neighbours scores 4 in the loop, and 4 -
			// 1 gives 3.
			if(tempGrid[y][x].getAlive() == false)
				neighbors = 0;
			// if it's alive, it doesn't count itself
			else
				neighbors = -1;
			// At an edge the scan is cut to the cells inside the grid, so a corner cell checks a
			// 2x2 block and an edge cell checks a 2x3 block. Cells past the border count as dead.
			int vStart, vStop, hStart, hStop;
			// following if statements deal with the edges of the grid
			if(y == 0)
			{
				vStart = 0;
				vStop = 1;
			}
			else if(y == (tempGrid.Length - 1))
			{
				vStart = -1;
				vStop = 0;
			}
			else
			{
				vStart = -1;
				vStop = 1;
			}
			if(x == 0)
			{
				hStart = 0;
				hStop = 1;
			}
			else if(x == (tempGrid.Length - 1))
			{
				hStart = -1;
				hStop = 0;
			}
			else
			{
				hStart = -1;
				hStop = 1;
			}
			// now we know how far away to look and can count how many neighbors we have
			for(int verticalOffset = y+vStart;verticalOffset <= y+vStop;verticalOffset++)
			{
				for(int horizOffset = x+hStart;horizOffset <= x+hStop;horizOffset++)
				{
					if(tempGrid[verticalOffset][horizOffset].getAlive() == true)
						neighbors++;
				}
			}			
				
			return neighbors;
		}// end getNeighbors
		
		
		/// <summary>
		/// Checks a cell to see if it has sick neighbors .
		/// </summary>
		/// <param name="tempGrid">the grid to be tested</param>
		/// <param name="x">the x coordinate of the cell to count</param>		
		/// <param name="y">the y coordinate of the cell to count</param>
		/// <returns>true if at least one neighbor is sick</returns>
		private bool sickNeighbors(Organism[][] tempGrid,int y, int x)
		{
			int vStart, vStop, hStart, hStop;
			// following if statements deal with the edges of the grid
			if(y == 0)
			{
				vStart = 0;
				vStop = 1;
			}
			else if(y == (tempGrid.Length - 1))
			{
				vStart = -1;
				vStop = 0;
			}
			else
			{
				vStart = -1;
				vStop = 1;
			}
			if(x == 0)
			{
				hStart = 0;
				hStop = 1;
			}
			else if(x == (tempGrid.Length - 1))
			{
				hStart = -1;
				hStop = 0;
			}
			else
			{
				hStart = -1;
				hStop = 1;
			}
			// now we know how far away to look and can check whether any neighbor is sick
			for(int verticalOffset = y+vStart;verticalOffset <= y+vStop;verticalOffset++)
			{
				for(int horizOffset = x+hStart;horizOffset <= x+hStop;horizOffset++)
				{
					if(tempGrid[verticalOffset][horizOffset].getSick() == true)
						return true;
				}
			}			
				
			return false;
		}// end sickNeighbors
		

		/// <summary>
		/// Converts the information in grid into a visual representation.
		/// </summary>
		/// <returns>a image of the current grid</returns>
		public virtual Bitmap getGridImage()
		{
			// Each cell is drawn in a 10-pixel square at index * 10. A cell at index 49 therefore
			// covers pixels 490 to 500, which still fits inside 505.
			Bitmap gridImage = new Bitmap(505, 505); 
			for(int y = 0; y < grid.Length; y++)
			{
				for(int x = 0; x < grid[y].Length; x++)
				{
					// Dead cells are not drawn, so they show as the bitmap's empty background.
					if(grid[y][x].getAlive())
					{
						int yValue = y * 10;
						int xValue = x * 10;
						paintCell(grid[y][x], yValue, xValue, gridImage);
					}
				}
			}		
			return gridImage;        
		}// end getGridImage
		
		
		/// <summary>
		/// Converts the information in grid into a visual representation.
		/// </summary>
		/// <param name="currentOrg">
		/// current Organism to be drawn
		/// </param>
		/// <param name="y">
		/// Y coordinate
		/// </param>
		/// <param name="x">
		/// X coordinate
		/// </param>
		/// <param name="gridImage">
		/// the grid to paint it onto
		/// </param>
		private void paintCell(Organism currentOrg, int y, int x, Bitmap gridImage)
		{
			// This is called once per living cell, and each call creates a Graphics object and a
			// brush for that cell, and releases both when done.
			Graphics g = Graphics.FromImage(gridImage);
			Color color1,color2;
			Rectangle cellEllipse = new Rectangle(y,x,10,10);
			// Sickness takes priority over life stage when choosing the colours. Any stage other
			// than 1 or 2 uses the gray scheme.
			if(currentOrg.getSick())
			{
				color1 = Color.Red;
				color2 = Color.DarkRed;
			}
			else
			{
				int lifeStage = currentOrg.getLifeStage();
								
				if(lifeStage == 1)
				{
					color1 = Color.LimeGreen;
					color2 = Color.DarkGreen;
				}
				else if(lifeStage == 2)
				{
					color1 = Color.LightBlue;
					color2 = Color.DarkBlue;
				}
				else
				{
					color1 = Color.DarkGray;
					color2 = Color.Indigo;
				}
			}
			LinearGradientBrush brush = new LinearGradientBrush(cellEllipse,color1,color2,LinearGradientMode.ForwardDiagonal);
			g.FillEllipse(brush,cellEllipse);
			brush.Dispose();
			g.Dispose();
		}// end paintCell
		
		
		/// <summary>
		/// Clears the environment by setting the state of all cells to "dead."
		/// </summary>
		public virtual void clearEnvironment()
		{
			grid = newGrid();
		}// end clearEvironment
		
		
		/// <summary>
		/// Provides backwards compatibility to the old button system.
		/// </summary>
		/// <param name="x">the x coord of the cell on the grid</param>
		/// <param name="y">the y coord of the cell on the grid</param>
		public virtual void clickCell(int x, int y)
		{
			// Status 1 is passed as the life stage for the new cell.
			clickCell(x,y,1);
		}// end clickCell
		
		
		/// <summary>
		/// Clicking on a cell on the grid will toggle its state (if currently dead set born, if born set dead).
		/// </summary>
		/// <param name="x">the x coord of the cell on the grid</param>
		/// <param name="y">the y coord of the cell on the grid</param>
		public virtual void clickCell(int x, int y, int status)
		{	
			// A living cell is always killed, whatever status is passed. Status only matters when
			// a new cell is made.
			if(grid[x][y].getAlive())
				grid[x][y].setAlive(false);
			else
			{
				// A fresh Organism replaces the dead one, so its age and sickness start over.
				grid[x][y] = new Organism();
				// A status of 4 means "sick" and leaves the new Organism's stage unset. Every
				// other value is passed to setStage as is.
				switch(status)
				{
					case 4:			{grid[x][y].setSick(true); break;}
					default: 					{grid[x][y].setStage(status); break;}
					
				}
			}
			
		}// end clickCell
		
		
		/// <summary>
		/// Sets the rules that are used in the grid environment.
		/// </summary>
		/// <param name="rule1">
		/// Number of living neighbors necessary for birth.
		/// </param>
		/// <param name="rule2">
		/// Number of living neighbors until overpopulation death
		/// </param>
		/// <param name="rule3">
		/// Number of living neighbors until isolation death
		/// </param>
		public virtual void setRules(int rule1, int rule2, int rule3)
		{
			// The parameters do not follow the field order: rule2 is the upper survival limit and
			// rule3 is the lower one. Callers must pass them in this order.
			deadToLife = rule1;
			highNeighbors = rule2;
			lowNeighbors = rule3;
		}// end setRules
		
		
		public virtual int getRule1()
		{
			return deadToLife;
		}// end getRule1
		
		
		public virtual int getRule2()
		{
			return highNeighbors;
		}// end getRule2
		
		
		public virtual int getRule3()
		{
			return lowNeighbors;
		}// end getRule3
		
		/// <summary>
		/// Sets the number of cycles each Organism spends in each life stage
		/// </summary>
		public virtual void setCyclesPerLifeStage(int cycles)
		{
			cyclesPerLifeStage = cycles;
		}// end setCyclesPerLifeStage
		
		/// <summary>
		/// Gets the number of cycles each Organism spends in each life stage
		/// </summary>
		public virtual int getCycles()
		{	
			return cyclesPerLifeStage;
		}// end getCycles

		
		public virtual void setDaysToDieWithDisease(int days)
		{
			daysToDieWithDisease = days;
		}// end setDaysTodie...
		
		public virtual int getDaysToDie()
		{	
			return daysToDieWithDisease;
		}// end getDaysToDie

		
		
		public virtual void setDiseaseProb(double prob)
		{	
			diseaseProb = prob;
		}// end setDiseaseProb
		

		public virtual double getDiseaseProb()
		{	
			return diseaseProb;
		}// end getDiseaseProb
		
		
		public virtual void setContagios(bool cont)
		{	
			contagious = cont;
		}// end setContagious
		
		
		public virtual bool getContagious()
		{	
			return contagious;
		}// end getContagious

		
		public virtual bool getAging()
		{	
			return aging;
		}// end getAging

		
		public virtual void setAging(bool age)
		{	
			aging = age;
		}// end setAging
		
		
	}// end Environment
}
