/*
 * Answers questions about the ship's crew and inventory by scanning Engine.instance.OurShipDATA on
 * every call, with no caching. Most queries count only crew whose STATS.TEAM is 0. They fold those
 * members' stats by maximum (DEX, INT), by sum (LUCK, AGE, skill levels) or by average. Other
 * queries take a team argument, or look for TEAM 1 or TEAM 2. The passive item pair reads and
 * edits ITEMS entries keyed by the category "passive" plus an index, and the shop price helpers
 * build on the best INT and DEX queries.
 */
using UnityEngine;
using  System.Collections.Generic;

//This script calculates values from our crew stats

public class SimulationLogics
{
	
	#region Captain and Quarter stats
	//
	//This section is for calculating effects under certain conditions
	//
	
	internal int GetBestDex() //best ship dexterity
	{
		// Starts at 0, so with no TEAM 0 crew the result is 0; DEX is truncated to int when taken.
		int dex = 0;

		for(int i = 0; i < Engine.instance.OurShipDATA.Crew.size; i++)
			{
				if(Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == 0 && dex < Engine.instance.OurShipDATA.Crew[i].STATS.DEX)
					dex = (int)Engine.instance.OurShipDATA.Crew[i].STATS.DEX;
			}

		return dex;
	}
	
	internal int GetCaptainLevel() //captain stat 
	{
		// Returns the truncated AGE of the first TEAM 0 member in GROUP 10, or 0 if there is none.
		for(int i = 0; i < Engine.instance.OurShipDATA.Crew.size; i++)
		{
			if(Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == 0 && Engine.instance.OurShipDATA.Crew[i].STATS.GROUP == 10)
				return (int)Engine.instance.OurShipDATA.Crew[i].STATS.AGE;
		}
		return 0;
	}
	
	internal int GetPassiveItemAmount(int index)
	{
		int amount = 0;
		
		// There is no break, so if several passive entries share the index, the last one's amount
		// is returned; the result is 0 when none match.
		for(int i = 0; i < Engine.instance.OurShipDATA.ITEMS.size; i++)
		{
			if(Engine.instance.OurShipDATA.ITEMS[i].category == "passive" && Engine.instance.OurShipDATA.ITEMS[i].index == index)
				amount = Engine.instance.OurShipDATA.ITEMS[i].amount;
		}

		
		return amount;
	}
	
	internal void SetPassiveItemAmount(int index, int amount)
	{
		// Positive amounts add to a matching entry or create a new one; zero and negative amounts
		// take the else branch.
		if(amount > 0)
		{
			bool Exist = false;
			
			for(int i = 0; i < Engine.instance.OurShipDATA.ITEMS.size; i++)
			{
				if(Engine.instance.OurShipDATA.ITEMS[i].category == "passive" && Engine.instance.OurShipDATA.ITEMS[i].index == index)
				{
					Engine.instance.OurShipDATA.ITEMS[i].amount += amount;
					Exist = true;
					break;
				}
			}
			
			if(!Exist)
			{
				Item I = new Item();
				I.index = index;
				I.category = "passive";
				I.amount = amount;
				Engine.instance.OurShipDATA.ITEMS.Add(I);
			}
		}
		else
		{
			// With no matching entry a negative amount is ignored.
			for(int i = 0; i < Engine.instance.OurShipDATA.ITEMS.size; i++)
			{
				if(Engine.instance.OurShipDATA.ITEMS[i].category == "passive" && Engine.instance.OurShipDATA.ITEMS[i].index == index)
				{
					Engine.instance.OurShipDATA.ITEMS[i].amount += amount;
					// The removal is followed straight away by the break, so the loop index is
					// never reused. An amount of 0 also lands here, so an entry already at zero or
					// below is removed.
					if(Engine.instance.OurShipDATA.ITEMS[i].amount <= 0)Engine.instance.OurShipDATA.ITEMS.RemoveAt(i);
					break;
				}
			}
		}
	}
	
	internal int GetBestInt()//best ship int
	{
		int inte = 0;
		
		for(int i = 0; i < Engine.instance.OurShipDATA.Crew.size; i++)
		{
			if(Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == 0 && inte < Engine.instance.OurShipDATA.Crew[i].STATS.INT)
				inte = (int)Engine.instance.OurShipDATA.Crew[i].STATS.INT;
		}
		
		
		return inte;
	}
	
	internal int GetAllLuck()//sum of total crew luck
	{
		int luck = 0;
		
		for(int i = 0; i < Engine.instance.OurShipDATA.Crew.size; i++)
		{
			if(Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == 0)
				luck += (int)Engine.instance.OurShipDATA.Crew[i].STATS.LUCK;
		}
		
		
		return luck;
	}
	
	internal int GetQuarterINDEX()//quartermaster index
	{
		// -1 means no TEAM 0 member is in GROUP 14; with several, the last index wins.
		int INDEX = -1;
		for(int i = 0; i < Engine.instance.OurShipDATA.Crew.size; i++)
		{
			if(Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == 0 && Engine.instance.OurShipDATA.Crew[i].STATS.GROUP == 14)
				INDEX = i;
		}
		return INDEX;
	}
	
	internal int GetCombinedLevels()//sum of total ship levels
	{
		int level = 0;
		
		for(int i = 0; i < Engine.instance.OurShipDATA.Crew.size; i++)
		{
			if(Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == 0) 
				level += (int)Engine.instance.OurShipDATA.Crew[i].STATS.AGE;
		}
		
		return level;
	}
	
	/// <summary>
	/// Each TEAM 0 member adds its GetSkillLV level, which is 0 when it lacks the skill.
	/// </summary>
	internal int GetCombinedAbilityLevels(string ability)//sum of each ability lever
	{
		int level = 0;
		
		for(int i = 0; i < Engine.instance.OurShipDATA.Crew.size; i++)
		{
			if(Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == 0) 
				level += Engine.instance.OurShipDATA.Crew[i].STATS.GetSkillLV(ability);
		}
		
		return level;
	}
	
	internal int GetCrewSize()// get our crew size
	{
		int crew = 0;
		
		for(int i = 0; i < Engine.instance.OurShipDATA.Crew.size; i++)
		{
			if(Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == 0) 
				crew++;
		}
		
		return crew;
	}
	
	internal List<int> GetCrewIndexes(int team)//get team role indexes
	{
		List<int> crew = new List<int>();
		for(int i = 0; i < Engine.instance.OurShipDATA.Crew.size; i++)
		{
			// Unlike GetCrewIndexesIncCaptain, members in GROUP 10 are left out; the values are
			// positions in Crew.
			if(Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == team && Engine.instance.OurShipDATA.Crew[i].STATS.GROUP != 10)
				crew.Add(i);
		}
		return crew;
	}
	
	internal List<int> GetCrewIndexesIncCaptain(int team)//get team role indexes including captaim
	{
		List<int> crew = new List<int>();
		for(int i = 0; i < Engine.instance.OurShipDATA.Crew.size; i++)
		{
			if(Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == team)
				crew.Add(i);
		}
		return crew;
	}
	
	internal List<int> GetFirstMates(int team)//get team first mates only
	{
		List<int> crew = new List<int>();
		for(int i = 0; i < Engine.instance.OurShipDATA.Crew.size; i++)
		{
			// Any member of the team with FIRST MATE above level 0 qualifies.
			if(Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == team && Engine.instance.OurShipDATA.Crew[i].STATS.GetSkillLV("FIRST MATE") > 0)
				crew.Add(i);
		}
		return crew;
	}
	
	
	
	internal int GetClassSize(int _class)//get role size
	{
		int crew = 0;
		
		for(int i = 0; i < Engine.instance.OurShipDATA.Crew.size; i++)
		{
			if(Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == 0 && Engine.instance.OurShipDATA.Crew[i].STATS.GROUP == _class) 
				crew++;
		}
		
		return crew;
	}
	
	internal bool AnyEnemy()//are there any enemies nearby?
	{
		for(int i = 0; i < Engine.instance.OurShipDATA.Crew.size; i++)
		{
			if(Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == 2)
				return true;
		}
		return false;
	}
	
	internal bool AnyAllys()//are there any alliess nearby?
	{
		for(int i = 0; i < Engine.instance.OurShipDATA.Crew.size; i++)
		{
			if(Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == 1)
				return true;
		}
		return false;
	}
	
	internal int OurAvgLevels()//our average crew level
	{
		int count = 0;
		int level = 0;
		
		for(int i = 0; i < Engine.instance.OurShipDATA.Crew.size; i++)
		{
			if(Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == 0) { level += (int)Engine.instance.OurShipDATA.Crew[i].STATS.AGE; count++; }
		}
		
		if(count == 0)return 0;//safety
		// Integer division truncates: levels 3, 4 and 4 give 11 / 3 = 3.
		level /= count;
		
		return level;
	}
	
	internal int GetFinalShopPrice(int price)//calculate our shop price discount
	{
		// Every step is integer math. Price 250 with best INT 30 and best DEX 20 gives 250/100 =
		// 2, then 2*50 = 100, then 100/25 = 4, so the result is 246. Prices under 100 get no
		// discount, since price/100 is 0.
		return price - (((price / 100)*(GetBestInt() + GetBestDex())) / 25);
	}
	
	internal int GetFinalShopSellPrice(int price)//calculate our selling price 
	{
		// Price 100 sells for 5 + 25 = 30.
		return 5 + (price / 4);
	}
	#endregion
}
