/*
 * Holds one tile type's settings as public fields with no behaviour. Being [Serializable], Unity
 * can store it and edit it inline wherever it is used as a serialized field. CATEGORY starts
 * empty, while the other strings start null and LightEmit holds a scene or prefab object
 * reference.
 */
using System;
using UnityEngine;

[Serializable]
public class Tile
{
    public int INDEX;
    public int COST;
    public string NAME;
    public string CATEGORY = string.Empty;
    public bool EDITOR_SIDES;
    public bool EDITOR_TOPS;
    public string INFO;
    public string FUNNY;
    public int LAYER;
    public bool BLOCK;
    public GameObject LightEmit;
    public bool WALKABLE;
    public bool LADDER;
    public bool TABLE;
    public bool GRAVITY;
    public bool DESTROYD;
    public bool CRAP;
    public bool WEB;
    public bool SHACKLE;
    public bool FISHING;
    public bool CARDS;
    public bool AUTOPREPARE;
    public bool CANNON;
    public bool MORALE;
    public bool BARREL;
    public bool MEAL;
    public int FIGTER_TRAINING;
    public float SLEEP_RECOVER;
    public float HP;
    public float FOOD;
    public int CANNONS;
    public string SPECIAL;
}
