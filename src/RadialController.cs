/*
 * Drives a radial command menu and carries out the crew orders it issues. MAIN and CloseRadial
 * show the main category and park the command categories far away; OPEN takes the pressed entry's
 * name and either runs a command at once or shows the submenu category of that name. The commands
 * read and change shared game state through Engine.instance.OurShipDATA, its Crew list and
 * selected_pirate, along with the ShipLibrary, STATE, Simulation and PauseMenu singletons. Grapple
 * and move orders reach each crew member through coroutines that wait a short random time and then
 * check morale before the pirate acts, so the crew respond at staggered times.
 */
using System.Collections.Generic;
using UnityEngine;

public class RadialController : MonoBehaviour {
    public GameObject MainCategory;
    public List<GameObject> CommandsCategories;

    /// <summary>
    /// Time before which COMMAND_SAIL ignores a sail order; an accepted attempt pushes it 2 seconds
    /// ahead, and actually starting to sail pushes it 10 seconds ahead.
    /// </summary>
    private float sail_delay;

    internal float shout_distance = 15f; 
    // Use this for initialization
    void Start() {
    }

    /// <summary>
    /// Hides the menu tree by moving every command category to a far local offset instead of
    /// deactivating it, then puts the main category back at its parent's origin.
    /// </summary>
    public void CloseRadial() {
        for (int a=0;a<CommandsCategories.Count;a++) {
            CommandsCategories[a].transform.localPosition = new Vector3(100000f, 100000f, 100000f);
        }
        MainCategory.transform.localPosition = Vector3.zero;
    }
    /// <summary>
    /// Shows the main category the same way CloseRadial does, then restarts each TweenColor under
    /// it; enabling, Reset and Play(true) run in that order so every color tween starts again from
    /// its beginning each time the menu opens.
    /// </summary>
    public void MAIN(Transform caller) {
        for (int a=0;a<CommandsCategories.Count;a++) {
            CommandsCategories[a].transform.localPosition = new Vector3(100000f, 100000f, 100000f);
        }
        MainCategory.transform.localPosition = Vector3.zero;
        TweenColor[] tweens = MainCategory.GetComponentsInChildren<TweenColor>();
        for (int a=0;a<tweens.Length;a++) {
            tweens[a].enabled = true;
            tweens[a].Reset();
            tweens[a].Play(true);
        }
    }

    /// <summary>
    /// Dispatches on the pressed entry's name. Every branch first parks the main category far away.
    /// The named commands then run directly, CHEST only hides the menu, and any other name shows
    /// each command category whose name equals the caller's, with its color tweens restarted. A
    /// name matching no category leaves nothing shown.
    /// </summary>
    public void OPEN(Transform caller) {
        Debug.Log("open:" + caller.name);
        if (caller.name == "GRAPPLE") {
            MainCategory.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
            // Index -1 orders every eligible crew member except the selected pirate to grapple
            // toward the mouse position.
            COMMAND_GRAPPLE(Engine.instance.mouseposition, -1);
        } else if (caller.name == "SAIL") {
            MainCategory.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
            COMMAND_SAIL();
        } else if (caller.name == "CAPTURE") {
            MainCategory.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
            COMMAND_CAPTURE();
        } else if (caller.name == "PLUNDER") {
            MainCategory.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
            COMMAND_PLUNDER();
        } else if (caller.name == "CHEST") {
            MainCategory.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
        } else if (caller.name == "REPRIMAND") {
            MainCategory.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
            COMMAND_REPRIMAND();
        } else if (caller.name == "HOSTILE") {
            MainCategory.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
            COMMAND_ATTACK();
        } else {
            MainCategory.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
            for (int a=0;a<CommandsCategories.Count;a++) {
                if (CommandsCategories[a].transform.name == caller.name) {
                    CommandsCategories[a].transform.localPosition = Vector3.zero;
                    TweenColor[] tweens = CommandsCategories[a].GetComponentsInChildren<TweenColor>();
                    for (int b=0;b<tweens.Length;b++) {
                        tweens[b].enabled = true;
                        tweens[b].Reset();
                        tweens[b].Play(true);
                    }
                }
            }
        }

    }
    /// <summary>
    /// Captures the encountered ship only when the crew list holds nobody off team 0, a selected
    /// pirate's prefab still has a transform, no enemies remain and ShipLibrary still lists items.
    /// A single crew entry off team 0 is enough to stop it, and every failed check returns without
    /// a message.
    /// </summary>
    public void COMMAND_CAPTURE() {
        for (int a=0;a<Engine.instance.OurShipDATA.Crew.size;a++) {
            if (Engine.instance.OurShipDATA.Crew[a].STATS.TEAM != 0) {
                return;
            }
        }
        if (Engine.instance.selected_pirate != -1 && Engine.instance.OurShipDATA.Crew[Engine.instance.selected_pirate].prefab.transform == null) {
            return;
        }
        if (Engine.instance.OurShipDATA.enemies == 0 && ShipLibrary.instance.ITEMS.Count > 0) {
            Debug.Log("Capturing enemy ship");
            Pirate selected = Engine.instance.OurShipDATA.Crew[Engine.instance.selected_pirate];
            selected.Talk(Engine.instance.LIBRARY.CaptureMessages[Random.Range(0, Engine.instance.LIBRARY.CaptureMessages.Count)], 15, 30);
            STATE.instance.CaptureShip();
        }
    }
    /// <summary>
    /// Records pos as the menu's origin and casts straight down from 100 units above it at z 0,
    /// trying the block layer before the village layer; with no hit on either, the order is
    /// dropped.
    /// </summary>
    public void COMMAND_GRAPPLE(Vector3 pos, int indexer) {
        PauseMenu.instance.initial_radial = pos;
        RaycastHit hit = new RaycastHit();
        Physics.Raycast(new Vector3(PauseMenu.instance.initial_radial.x, PauseMenu.instance.initial_radial.y + 100f, 0f), -Vector3.up, out hit, Mathf.Infinity, Engine.instance.blocklayermask);
        if (hit.collider == null) {
            Physics.Raycast(new Vector3(PauseMenu.instance.initial_radial.x, PauseMenu.instance.initial_radial.y + 100f, 0f), -Vector3.up, out hit, Mathf.Infinity, Engine.instance.villagelayermask);
        }
        if (hit.collider == null) {
            return;
        }
        bool grappleable = false;
        // The hit's parent is compared with each pirate's own parent below. When the hit belongs
        // to the IslandGenerator directly or one level down, the target counts as open island and
        // parent becomes null.
        Transform parent = hit.collider.transform.parent;
        if (parent == IslandGenerator.instance.transform) {
            parent = null;
        } else if (parent.parent == IslandGenerator.instance.transform) {
            parent = null;
        }
        for (int a=0;a<Engine.instance.OurShipDATA.Crew.size;a++) {
            // && binds tighter than ||, so with indexer -1 this picks every team-0 pirate except
            // the selected one, and with an index it picks only that pirate, provided it is on
            // team 0. Example: indexer 2 sends crew 2 alone.
            if (a != Engine.instance.selected_pirate && Engine.instance.OurShipDATA.Crew[a].STATS.TEAM == 0 && indexer == -1 || indexer == a && Engine.instance.OurShipDATA.Crew[a].STATS.TEAM == 0) {
                // Skips crew already standing on the target's parent.
                if (parent != Engine.instance.OurShipDATA.Crew[a].prefab.transform.parent) {
                    // An AI_GRAPPLE value of 0 refuses only group orders (indexer -1), and only
                    // when the target is open island or a ship encounter is running; a direct
                    // order with an index ignores it.
                    if (Engine.instance.OurShipDATA.Crew[a].STATS.AI_GRAPPLE == 0 && indexer == -1 && parent == null || Engine.instance.OurShipDATA.Crew[a].STATS.AI_GRAPPLE == 0 && indexer == -1 && ShipLibrary.instance.SHIP_ENCOUNTER_ID != -1) {
                        Engine.instance.OurShipDATA.Crew[a].Talk("[FF5555]TACTIC[-] NO GRAPPLE", 15, 30);
                    } else {
                        // Morale is checked inside the coroutine, not here, because ignore_morale
                        // is false.
                        StartCoroutine(GrappleInitiator(a, false));
                    }
                }
            }
        }
    }
    /// <summary>
    /// Sets the menu origin to the mouse, plays the order effect offset by -3 on z, resets the menu
    /// press state and parks the overlay. It then looks for a target within 1 unit on both x and y
    /// of the click. Example: for a click at (5,2), a pirate at (5.6,2.9) is in range but one at
    /// (6.1,2) is not.
    /// </summary>
    public void COMMAND_ATTACK() {

        PauseMenu.instance.initial_radial = Engine.instance.mouseposition;
        Pirate selected = Engine.instance.OurShipDATA.Crew[Engine.instance.selected_pirate];
        selected.Talk(Engine.instance.LIBRARY.CombatMessages[Random.Range(0, Engine.instance.LIBRARY.CombatMessages.Count)], 15, 30);
        Engine.instance.OtherEffect(PauseMenu.instance.initial_radial + new Vector3(0, 0, -3), 18);
        PauseMenu.instance.pressed = 0;
        Engine.instance.RadialOverlay.transform.position = new Vector3(10000, 10000, 10000);
        bool attacked = false;
        Pirate thatanimal = null;
        if (attacked == false) {
            // The first non-team-0 crew member in range is made hostile with MakeHostile(true),
            // and the search stops, so only one is turned.
            for (int a=0;a<Engine.instance.OurShipDATA.Crew.size;a++) {
                if (Engine.instance.OurShipDATA.Crew[a].STATS.TEAM != 0) {
                    if (Mathf.Abs(PauseMenu.instance.initial_radial.x - Engine.instance.OurShipDATA.Crew[a].prefab.transform.position.x) < 1f) {
                        if (Mathf.Abs(PauseMenu.instance.initial_radial.y - Engine.instance.OurShipDATA.Crew[a].prefab.transform.position.y) < 1f) {
                            Engine.instance.OurShipDATA.Crew[a].MakeHostile(true);
                            thatanimal = Engine.instance.OurShipDATA.Crew[a];
                            break;
                        }
                    }
                }
            }
        }
        // When that target has ANIMAL 2, every team-0 pirate outside GROUP 10 is given it as
        // TARGET.
        if (thatanimal != null && thatanimal.STATS.ANIMAL == 2) {
            for (int a=0;a<Engine.instance.OurShipDATA.Crew.size;a++) {
                if (Engine.instance.OurShipDATA.Crew[a].STATS.TEAM == 0 && Engine.instance.OurShipDATA.Crew[a].STATS.GROUP != 10) {
                    Engine.instance.OurShipDATA.Crew[a].STATS.TARGET = thatanimal;
                }
            }
        }
        // With no such target, the first team-0 pirate outside GROUP 10 in range gets
        // MakeHostile(false), and the method returns.
        if (thatanimal == null) {
            for (int a=0;a<Engine.instance.OurShipDATA.Crew.size;a++) {
                if (Engine.instance.OurShipDATA.Crew[a].STATS.TEAM == 0 && Engine.instance.OurShipDATA.Crew[a].STATS.GROUP != 10) {
                    if (Mathf.Abs(PauseMenu.instance.initial_radial.x - Engine.instance.OurShipDATA.Crew[a].prefab.transform.position.x) < 1f) {
                        if (Mathf.Abs(PauseMenu.instance.initial_radial.y - Engine.instance.OurShipDATA.Crew[a].prefab.transform.position.y) < 1f) {
                            Engine.instance.OurShipDATA.Crew[a].MakeHostile(false);
                            attacked = true;
                            return;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Performs the same menu cleanup as COMMAND_ATTACK, but only makes the selected pirate speak a
    /// reprimand line.
    /// </summary>
    public void COMMAND_REPRIMAND() {
        Pirate selected = Engine.instance.OurShipDATA.Crew[Engine.instance.selected_pirate];
        selected.Talk(Engine.instance.LIBRARY.ReprimandMessages[Random.Range(0, Engine.instance.LIBRARY.ReprimandMessages.Count)], 15, 30);
        Engine.instance.OtherEffect(PauseMenu.instance.initial_radial + new Vector3(0, 0, -3), 18);
        PauseMenu.instance.pressed = 0;
        Engine.instance.RadialOverlay.transform.position = new Vector3(10000, 10000, 10000);
    }
    /// <summary>
    /// Builds one shared destination for all other team-0 crew. The point is flattened to z 0. A
    /// cast from 0.5 units above it, reaching 200 units down, snaps it to one unit above the
    /// village layer, or failing that the block layer; with no hit, the point stays where it was
    /// clicked.
    /// </summary>
    public void COMMAND_MOVE(Vector3 pos) {
        Pirate selected = Engine.instance.OurShipDATA.Crew[Engine.instance.selected_pirate];
        selected.Talk(Engine.instance.LIBRARY.OrderMessages[Random.Range(0, Engine.instance.LIBRARY.OrderMessages.Count)], 15, 30);
        Vector3 middle = new Vector3(pos.x, pos.y, 0f);
        RaycastHit hit;
        if (Physics.Raycast(middle + new Vector3(0, 0.5f, 0), -Vector3.up, out hit, 200, Engine.instance.villagelayermask)) {
            middle = hit.point + Vector3.up;
        } else if (Physics.Raycast(middle + new Vector3(0, 0.5f, 0), -Vector3.up, out hit, 200, Engine.instance.blocklayermask)) {
            middle = hit.point + Vector3.up;
        }
        middle = new Vector3(middle.x, middle.y, 0);
        // Tries y offsets of a/4 for a from -5 to 4, that is -1.25 up to +1.0 in 0.25 steps,
        // lowest first, and keeps the first one whose nearest pathfinding node is walkable. When
        // none is walkable, or while the selected pirate is taking damage, the point is left
        // unchanged.
        for (int a=-5;a<5;a+=1) {
            if (AstarPath.active.GetNearest(middle + new Vector3(0f, a / 4f, 0f)).node.walkable && selected.STATS.TakingDamage == false) {
                middle = middle + new Vector3(0f, a / 4f, 0f);
                break;
            }
        }
        // Each team-0 pirate other than the selected one either refuses with a tactic message when
        // AI_MOVE is 0, or has its simulation held off for 60 seconds and its simulation target
        // cleared before the move coroutine starts.
        for (int a=0;a<Engine.instance.OurShipDATA.Crew.size;a++) {
            if (a != Engine.instance.selected_pirate) {
                if (Engine.instance.OurShipDATA.Crew[a].STATS.TEAM == 0) {
                    if (Engine.instance.OurShipDATA.Crew[a].STATS.AI_MOVE == 0) {
                        Engine.instance.OurShipDATA.Crew[a].Talk("[FF5555]TACTIC[-] NO MOVE", 15, 30);
                    } else {
                        Engine.instance.OurShipDATA.Crew[a].blocksimulation = Time.time + 60;
                        Engine.instance.OurShipDATA.Crew[a].SimulationTarget = null;
                        StartCoroutine(MoveInitiator(a, middle));
                    }
                }
            }
        }
    }
    public void COMMAND_PLUNDER() {
        // Base loot is 90, 100 or 110 gold, because the integer Random.Range excludes 12.
        int gold = Random.Range(9, 12) * 10;
        // Plundering needs every crew member's prefab to be parented directly to our ship
        // transform; anyone elsewhere stops it.
        for (int a=0;a<Engine.instance.OurShipDATA.Crew.size;a++) {
            if (Engine.instance.OurShipDATA.Crew[a].prefab.transform.parent != Engine.instance.OurShipDATA.transform) {
                //ship still has enemies
                Debug.Log("ship still has hostiles");
                return;
            }
        }
        int parts = 0;
        if (Engine.instance.OurShipDATA.enemies == 0 && ShipLibrary.instance.ITEMS.Count > 0) {
            for (int a=0;a<Engine.instance.OurShipDATA.Crew.size;a++) {
                if (Engine.instance.OurShipDATA.Crew[a].STATS.TEAM == 0) {
                    // Each team-0 pirate adds its SHIP PLUNDER level times 5 percent of the
                    // running total, so the bonuses compound. Example: with 100 gold and two
                    // pirates at level 2, the total goes 100 + 10 = 110, then 110 + 11 = 121. XP
                    // is granted after that pirate's bonus is counted.
                    gold += (int)(Engine.instance.OurShipDATA.Crew[a].STATS.GetSkillLV("SHIP PLUNDER") * 5f / 100f * gold);
                    Engine.instance.OurShipDATA.Crew[a].STATS.AddSkillXP("SHIP PLUNDER", 100);
                }
            }
            // Renown rises by 40 or 50.
            STATE.instance.Renown += Random.Range(4, 6) * 10;
            Pirate selected = Engine.instance.OurShipDATA.Crew[Engine.instance.selected_pirate];
            selected.Talk(Engine.instance.LIBRARY.PlunderMessages[Random.Range(0, Engine.instance.LIBRARY.PlunderMessages.Count)], 15, 30);
            List<Vector3> cannon_creator = new List<Vector3>();
            for (int a=0;a<ShipLibrary.instance.ITEMS.Count;a++) {
                // Each item has a 1 in 3 chance to become one tile part. An existing tiles entry
                // with the same index gets its amount raised; otherwise a new entry of amount 1 is
                // added.
                if (Random.Range(0, 3) == 1) {
                    //give tiles
                    parts += 1;
                    bool found = false;
                    for (int b=0;b<Engine.instance.OurShipDATA.ITEMS.size;b++) {
                        if (Engine.instance.OurShipDATA.ITEMS[b].index == ShipLibrary.instance.ITEMS[a].TILE_INDEX && Engine.instance.OurShipDATA.ITEMS[b].category == "tiles") {
                            Simulation.instance.AddAccuire("+[ff7777]" + 1 + "[-] " + Engine.instance.Tiles[Engine.instance.OurShipDATA.ITEMS[b].index].NAME);
                            Engine.instance.OurShipDATA.ITEMS[b].amount += 1;
                            found = true;
                            break;
                        }
                    }
                    if (found == false) {
                        Simulation.instance.AddAccuire("+[ff7777]" + 1 + "[-] " + Engine.instance.Tiles[ShipLibrary.instance.ITEMS[a].TILE_INDEX].NAME);
                        Item i = new Item();
                        i.index = ShipLibrary.instance.ITEMS[a].TILE_INDEX;
                        i.category = "tiles";
                        i.amount = 1;
                        Engine.instance.OurShipDATA.ITEMS.Add(i);
                    }
                }
                // Random.Range(1, 5) yields 1 to 4, so each item has a 1 in 4 chance to leave a
                // cannon at its position. Cannons are spawned only after the loop.
                if (Random.Range(1, 5) == 3) {
                    cannon_creator.Add(ShipLibrary.instance.ITEMS[a].gameObject.transform.position);
                }
                // Every item becomes a physics body with drag 20 and gets IfAboveThenSlow.
                ShipLibrary.instance.ITEMS[a].gameObject.AddComponent<Rigidbody>();
                ShipLibrary.instance.ITEMS[a].gameObject.rigidbody.drag = 20f;
                ShipLibrary.instance.ITEMS[a].gameObject.AddComponent<IfAboveThenSlow>();
                // One item in three is flung with a random impulse and destroyed. Destroy takes
                // effect after this frame's code, so the object still exists for the rest of the
                // loop. The other items lose their collider when gameObject.collider is a trigger.
                if (Random.Range(1, 4) == 3) {
                    ShipLibrary.instance.ITEMS[a].rigidbody.AddForce(new Vector3(Random.Range(-2f, 2f), Random.Range(1f, 3), 0) * Random.Range(2f, 3f), ForceMode.Impulse);
                    Destroy(ShipLibrary.instance.ITEMS[a].gameObject);
                } else {
                    if (ShipLibrary.instance.ITEMS[a].gameObject.collider.isTrigger) {
                        Destroy(ShipLibrary.instance.ITEMS[a].gameObject.collider);
                    }
                }
            }
            Simulation.instance.AddAccuire("+[FFFF77]" + gold + "[-] GOLD");
            // Cleared after the loop because many listed objects were just destroyed. An empty
            // list also blocks a second plunder or capture, since both require items.
            ShipLibrary.instance.ITEMS.Clear();
            for (int a=0;a<cannon_creator.Count;a++) {
                Engine.instance.OurShipDATA.SpawnCannon(cannon_creator[a], Vector3.zero, false, 1, 4.5f);
            }
            // The gold announced above is added whether or not a cannon spawned.
            Engine.instance.OurShipDATA.GOLD += gold;
            Simulation.instance.WriteQuarter("INFO", "PLUNDER1", "+[FFFF55]" + gold + "[-]GOLD acquired!");
            Simulation.instance.WriteQuarter("INFO", "PLUNDER2", "+[FFFF55]" + parts + "[-]PARTS acquired!");
            // Every object tagged chest in the scene is removed once a plunder succeeds.
            GameObject[] chests = GameObject.FindGameObjectsWithTag("chest");
            for (int a=0;a<chests.Length;a++) {
                Destroy(chests[a]);
            }
        }
    }
    /// <summary>
    /// Always pauses the simulation and pans the camera first, even when the order is then refused.
    /// Sailing is considered only after the cooldown, with no story text being written and no ship
    /// encounter, and with either SAILING at 0 or IslandGenerator.index not 0.
    /// </summary>
    void COMMAND_SAIL() {
        Simulation.instance.PauseManual();
        STATE.instance.PanCamera(true);
        RaycastHit hit = new RaycastHit();
        Pirate selected = Engine.instance.OurShipDATA.Crew[Engine.instance.selected_pirate];
        if (sail_delay < Time.time && STATE.instance.story.writing == false && ShipLibrary.instance.SHIP_ENCOUNTER_ID == -1 && Simulation.instance.SAILING == 0 || sail_delay < Time.time && STATE.instance.story.writing == false && ShipLibrary.instance.SHIP_ENCOUNTER_ID == -1 && IslandGenerator.instance.index != 0) {
            sail_delay = Time.time + 2f;
            // The selected pirate must stand over the block layer, found by casting from 100 units
            // above it with a reach of 200. If it does not, nothing is said, but the 2 second
            // cooldown still holds.
            if (Physics.Raycast(Engine.instance.OurShipDATA.Crew[Engine.instance.selected_pirate].prefab.transform.position + new Vector3(0f, 100f, 0f), -Vector3.up, out hit, 200, Engine.instance.blocklayermask)) {
                // Both SAIL_x and SAIL_y must be at least 1 and the ship must not be sinking;
                // otherwise the pirate speaks ActionInfos[0].
                if (Simulation.instance.SAIL_x >= 1f && Simulation.instance.SAIL_y >= 1f && Engine.instance.OurShipDATA.ship_sink == false) {
                    //move
                    sail_delay = Time.time + 10f;
                    STATE.instance.StartSailBegin();
                    Engine.instance.OurShipDATA.Crew[Engine.instance.selected_pirate].Talk(Engine.instance.LIBRARY.SailMessages[Random.Range(0, Engine.instance.LIBRARY.SailMessages.Count)], 15, 30);
                } else {
                    Engine.instance.OurShipDATA.Crew[Engine.instance.selected_pirate].Talk(Engine.instance.LIBRARY.ActionInfos[0], 15, 30);
                }
            }
        }
    }
    /// <summary>
    /// Runs one pirate's move order. It clears the pirate's talk target, plays an effect 2 units
    /// above it, then waits 0.3 to 0.8 seconds before acting.
    /// </summary>
    System.Collections.IEnumerator MoveInitiator(int sel, Vector3 pos) {
        bool failed = false;
        Engine.instance.OurShipDATA.Crew[sel].STATS.talk_target = -1;
        Engine.instance.OtherEffect(Engine.instance.OurShipDATA.Crew[sel].prefab.transform.position + new Vector3(0f, 2f, 0f), 45);
        yield return new WaitForSeconds(Random.Range(0.3f, 0.8f));
        // Morale must be strictly above 30 percent of its maximum. Example: with a maximum of 100,
        // the pirate refuses at 30 and obeys at 31.
        if (Engine.instance.OurShipDATA.Crew[sel].STATS.MORALE_MAX * 0.3 < Engine.instance.OurShipDATA.Crew[sel].STATS.MORALE) {
        } else {
            failed = true;
            Engine.instance.OurShipDATA.Crew[sel].Talk(Engine.instance.LIBRARY.NegativeMessages[Random.Range(0, Engine.instance.LIBRARY.NegativeMessages.Count)], 15, 30);
        }
        if (failed == false) {
            Debug.Log("Command to -> " + new Vector3(pos.x, pos.y, Engine.instance.OurShipDATA.Crew[sel].prefab.transform.position.z));
            // On success, the pirate gets a 1 second grace period, holds off attacking for 5
            // seconds and keeps the simulation off it for 60 seconds, then walks to pos at its own
            // current z.
            Engine.instance.OurShipDATA.Crew[sel].graceperiod = Time.time + 1;
            Engine.instance.OurShipDATA.Crew[sel].dontattack = Time.time + 5;
            Engine.instance.OurShipDATA.Crew[sel].blocksimulation = Time.time + 60;
            Engine.instance.OurShipDATA.Crew[sel].SimulationTarget = null;
            Engine.instance.OurShipDATA.Crew[sel].GOTO(new Vector3(pos.x, pos.y, Engine.instance.OurShipDATA.Crew[sel].prefab.transform.position.z));
        }
    }
    /// <summary>
    /// Runs one pirate's grapple order after 0.1 to 0.2 seconds. It fails when the pirate is
    /// already dragged by an entry in Engine.instance.Grapples, or, unless ignore_morale is set,
    /// when morale is at or below 30 percent of maximum.
    /// </summary>
    internal System.Collections.IEnumerator GrappleInitiator(int sel, bool ignore_morale) {
        yield return new WaitForSeconds(Random.Range(0.1f, 0.2f));
        bool failed = false;
        for (int p = 0; p < Engine.instance.Grapples.Count; p++) {
            if (Engine.instance.Grapples[p].dragwith == Engine.instance.OurShipDATA.Crew[sel].prefab) {
                failed = true;
            }
        }
        if (Engine.instance.OurShipDATA.Crew[sel].STATS.MORALE_MAX * 0.3 < Engine.instance.OurShipDATA.Crew[sel].STATS.MORALE || ignore_morale == true) {

        }
        else { failed = true; }
        if (failed == false) {
            Engine.instance.OurShipDATA.Crew[sel].STATS.talk_target = -1;
            RaycastHit hit = new RaycastHit();
            // The village layer is tested first, so a pirate standing over both layers takes this
            // branch. Vector3.zero from ShipCenter or IslandCenter is treated as no result.
            if (Physics.Raycast(Engine.instance.OurShipDATA.Crew[sel].prefab.transform.position + new Vector3(0, 100, 0), -Vector3.up, out hit, Mathf.Infinity, Engine.instance.villagelayermask)) {
                Vector3 ship_center = Engine.instance.OurShipDATA.ShipCenter(0.5f);
                if (ship_center != Vector3.zero) {
                    Vector3 isle_center = Engine.instance.OurShipDATA.IslandCenter(0f);
                    if (isle_center != Vector3.zero) {
                        // Fifteen candidates, IslandCenter(0) to IslandCenter(0.28) in steps of
                        // 0.02, are tried in turn; the first one CanTravelTo accepts becomes the
                        // walk target and the grapple shoot location.
                        for (int a = 0; a < 15; a++) {
                            ship_center = Engine.instance.OurShipDATA.IslandCenter(a / 50f);
                            if (Engine.instance.OurShipDATA.CanTravelTo(Engine.instance.OurShipDATA.Crew[sel].prefab.transform.position, ship_center)) {
                                Engine.instance.OurShipDATA.Crew[sel].blocksimulation = Time.time + 60;
                                Engine.instance.OurShipDATA.Crew[sel].SimulationTarget = null;
                                Engine.instance.OurShipDATA.Crew[sel].GOTO(ship_center);
                                Engine.instance.OurShipDATA.Crew[sel].goingto = ship_center;
                                Engine.instance.OurShipDATA.Crew[sel].GRAPPLESHOOTLOCATION = ship_center;
                                break;
                            }
                        }
                    }
                    // This is set whenever the ship center exists, even when no candidate was
                    // reachable.
                    Engine.instance.OurShipDATA.Crew[sel].GrappleToIsland = Time.time + 60;
                }
            } else if (Physics.Raycast(Engine.instance.OurShipDATA.Crew[sel].prefab.transform.position + new Vector3(0, 100, 0), -Vector3.up, out hit, Mathf.Infinity, Engine.instance.blocklayermask)) {
                Vector3 isle_center = Engine.instance.OurShipDATA.IslandCenter(0f);
                Debug.Log(isle_center+ " enemy ship");
                Debug.Log(Engine.instance.OurShipDATA.IslandCenter(0.1f)+ " enemy ship");
                if (isle_center != Vector3.zero) {
                    for (int a = 0; a < 15; a++) {
                        Vector3 ship_center = Engine.instance.OurShipDATA.ShipCenter(1f - a / 50f);
                        if (Engine.instance.OurShipDATA.CanTravelTo(Engine.instance.OurShipDATA.Crew[sel].prefab.transform.position, ship_center)) {
                            Engine.instance.OurShipDATA.Crew[sel].blocksimulation = Time.time + 60;
                            Engine.instance.OurShipDATA.Crew[sel].SimulationTarget = null;
                            Engine.instance.OurShipDATA.Crew[sel].GOTO(ship_center);
                            Engine.instance.OurShipDATA.Crew[sel].goingto = ship_center;
                            Engine.instance.OurShipDATA.Crew[sel].GRAPPLESHOOTLOCATION = ship_center;

                            Engine.instance.OurShipDATA.Crew[sel].GrappleToIsland = Time.time + 60;
                            break;
                        }
                    }
                }
            }
        }
    }
}
