/*
 * Holds the state of one pirate: appearance indexes and colors, needs, base and current stats, AI
 * flags and combat timers. Conditions, friendships and skills are kept as parallel lists that
 * share an index. The methods here add, find and remove entries in both lists of a pair together.
 * Skill XP drives leveling up to level 10, with some stat side effects, and the boost and ability
 * helpers roll against Engine.instance data.
 */
using UnityEngine;

using System.Collections.Generic;

public class Stats {//this is the stats of one pirate
	
	internal int FACE;//body and clothes augmented colors
	internal int HAIR;
	internal int JACKET;
	internal int SHIRT;
	internal int ACC1;
	internal int ACC2;
	
	internal Color COLOR_FACE;
	internal Color COLOR_HAIR;
	internal Color COLOR_JACKET;
	internal Color COLOR_SHIRT;
	internal Color COLOR_ACC1;
	internal Color COLOR_ACC2;
	
	internal int TOTAL_MONEY;
	internal int thief_target = -1;
	internal int talk_target = -1;
	internal float talk_ready_delay;
	internal float old_talk_target = -1;
	internal float talk_delay;
	internal float old_talk_target_delay;
	internal int AI_GRAPPLE = 1;
	internal int AI_MOVE = 1;
	internal int AI_CANNON = 1;
	internal int PREFFERED_SHIPITEM = -1;
	internal Grapple OnHook;//needs a separate variable for this
	internal float HookStage;
	internal float GrappleShootDelay;
	internal Pirate TARGET;//our target
	internal float TalkDelay;
	internal float AttackDelay;//delay between attacks
	internal float RangedAttackDelay;//delay between ranged attacks
	internal bool TakingDamage;//is this targei damaged recently
	internal bool Ranged;//are we a ranged using agent
	internal float ActionEffectDelay;//delay before the next action effect is processed
	internal bool ON_ISLAND = false;
	
	//END STAT VARIABLES
	internal float SIZE;
	internal int GROUP = 2;
	internal int BASE_GROUP = 2;
	
	internal int EQUIP1 = -1;
	internal int EQUIP2 = -1;
	internal int EQUIP3 = -1;
	
	internal string ABILITY1 = string.Empty;
	internal string ABILITY2 = string.Empty;
	internal Vector3 BOUNDTO = Vector3.zero;
	internal float BOUNDTO_RANGE = 0;
	
	/// <summary>
	/// CONDITION_DATA[i] belongs to CONDITION[i]; AddCondition and RemoveCondition change both
	/// lists together.
	/// </summary>
	internal List<string> CONDITION = new List<string>();
	internal List<int> CONDITION_DATA = new List<int>();
	
	
	internal List<string> FRIENDSHIP = new List<string>();
	internal List<int> FRIENDSHIP_DATA = new List<int>();
	
	/// <summary>
	/// ABILITIES, ABILITIES_XP and ABILITIES_LV are aligned by index, and AddSkill caps them at 20
	/// entries.
	/// </summary>
	internal List<string> ABILITIES = new List<string>();
	internal List<int> ABILITIES_XP = new List<int>();
	internal List<int> ABILITIES_LV = new List<int>();
	
	
	internal int TEAM;
	internal float LIFE;
	internal float LIFE_MAX;
	internal float HUNGER;
	internal float HUNGER_MAX;
	internal float MORALE;
	internal float MORALE_MAX;
	internal float DRINK;
	internal float DRINK_MAX;
	internal int BIO_PAST;
	internal int BIO_ATTITUDE;
	internal int BIO_BUILD;
	
	internal int TP;
	internal int AI;
	
	internal float AGE;
	internal float XP;
	internal float SALARY;
	internal float STR;
	internal float VIT;
	internal float INT;
	internal float AGI;
	internal float DEX;
	internal float LUCK;
	
	internal float BASE_STR;
	internal float BASE_VIT;
	internal float BASE_INT;
	internal float BASE_AGI;
	internal float BASE_DEX;
	internal float BASE_LUCK;
	internal float BASE_HP;
	internal float BASE_XP;
	
	internal int KILLS;
	
	internal int ANIMAL = 0;
	internal bool INWATER = false;
	
	internal int crap;
	internal int base_crap;
	internal int crap_hour;
	internal int lasthourheal;
	internal int decay_eat;
	internal bool SLEEPING;
	
	internal string voice = "none";
	internal float voice_pitch = 1;
	
	internal Vector3 shacklepos = Vector3.zero;
	
	public void RemoveCondition(string cond)
	{
		for(int i = 0; i < CONDITION.Count; i++)
		{
			if(CONDITION[i] == cond)
			{
				CONDITION.RemoveAt(i);
				CONDITION_DATA.RemoveAt(i);
				break;
			}
		}
	}
	
	/// <summary>
	/// Duplicates are ignored, so the data of an existing condition is not updated.
	/// </summary>
	public void AddCondition(string cond, int dat)
	{
		if(!CONDITION.Contains(cond))
		{
			CONDITION.Add(cond);
			CONDITION_DATA.Add(dat);
		}
	}
	
	public void AddSkillXP(string ability, int xp)
	{
		for(int i = 0; i < ABILITIES.Count; i++)
		{
			if(ABILITIES[i] == ability)
			{
				// Skills at level 10 gain no more XP.
				if(ABILITIES_LV[i] < 10)//10 is max
				{
					ABILITIES_XP[i] += xp;//add xp
					// The threshold is 350 times the next level, so a skill at level 2 needs 1050
					// XP. XP resets to 0 on level-up, so any excess is dropped.
					if(ABILITIES_XP[i] >= 350 * (ABILITIES_LV[i]+1))//level up 
					{
						ABILITIES_LV[i]++;
						ABILITIES_XP[i] = 0;
						
						// Shows the pirate's name, so pirate must be set before any skill can level up.
						Simulation.instance.AddAccuire("[ff4444]" + pirate.name + "[-] /[FF7777]" + ability + "[-] improved!");
						
						if(ability == "IRON WILL")
						{
							LIFE_MAX += 5;
						}
						
						if(ability == "FISH BODY")
						{
							AGI += 10;
						}
					}
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Fractional XP is truncated, so 2.9 adds 2.
	/// </summary>
	public void AddSkillXP(string ability, float xp)
	{
		AddSkillXP(ability, (int)xp);
	}
	
	/// <summary>
	/// Returns 0 both for a missing skill and for a skill held at level 0.
	/// </summary>
	public int GetSkillLV(string ability)
	{
		for(int i = 0; i < ABILITIES.Count; i++)
		{
			if(ABILITIES[i] == ability)
			{
				return ABILITIES_LV[i];
			}
		}
		return 0;
	}
	
	public void AddSkill(string ability, int level)
	{
		if(!ABILITIES.Contains(ability) && ABILITIES.Count < 20)
		{
			ABILITIES.Add(ability);
			ABILITIES_XP.Add(0);
			ABILITIES_LV.Add(level);
		}
	}
	
	/// <summary>
	/// Adds dat to an existing friendship value; otherwise it appends a new pair starting at dat.
	/// </summary>
	public void AddFriend(string cond, int dat)
	{
		for(int i = 0; i < FRIENDSHIP.Count; i++)
		{
			if(FRIENDSHIP[i] == cond && FRIENDSHIP_DATA.Count > i)
			{
				FRIENDSHIP_DATA[i] += dat;
				return;
			}
		}
		
		FRIENDSHIP.Add(cond);
		FRIENDSHIP_DATA.Add(dat);
	}
	
	
	public int GetFriend(string cond)
	{
		if(!FRIENDSHIP.Contains(cond))
		{
			return 0;
		}
		
		// When FRIENDSHIP is longer than FRIENDSHIP_DATA, a name at a position with no data is
		// removed from FRIENDSHIP.
		for(int i = 0; i < FRIENDSHIP.Count; i++)
		{
			if(FRIENDSHIP_DATA.Count > i)
			{
				if(FRIENDSHIP[i] == cond)
				{
					return FRIENDSHIP_DATA[i];
				}
			}
			else
			{
				FRIENDSHIP.RemoveAt(i);
			}
		}
		return 0;
	}
	
	public int GetBoost(string boost, int index)
	{

		for(int i = 0; i < Engine.instance.Equips.ITEMS[index].Boost.Count; i++)
		{
			// Random.Range(0,101) on ints yields 0 to 100, so chance 100 always passes and chance
			// 0 passes one time in 101. The method returns -1 when no boost with this name passes.
			if(Engine.instance.Equips.ITEMS[index].Boost[i].index == boost && Engine.instance.Equips.ITEMS[index].Boost[i].chance >= Random.Range(0,101))
			{
				return Engine.instance.Equips.ITEMS[index].Boost[i].data;
			}
		}
		
		return -1;
	}
	
	#region Boosts
	//
	//Calculates Total Skill Points
	//
	public float EXP()
	{return STR + VIT + INT + AGI + DEX + LUCK;}
	
	public int PassiveID()//if a team using passive, get passive id against it
	{
		return EQUIP3;
	}
	#endregion
	
	/// <summary>
	/// An empty name counts as held.
	/// </summary>
	public bool HasAbility(string _name)
	{
		if(ABILITY1 == _name || ABILITY2 == _name || _name == string.Empty)
		{
			return true;
		}
		return false;
	}
	
	public string AddAbility()
	{
		// Picks a random entry from Engine.instance.Abilities without assigning it; "-" means the
		// pick is already ABILITY1 or ABILITY2.
		string ability = Engine.instance.Abilities[Random.Range(0, Engine.instance.Abilities.Count)];
		
		if(ABILITY1 != ability && ABILITY2 != ability)
		{
			return ability;
		}
		return "-";
	}
	
	internal Pirate pirate = null;
	
	
}
