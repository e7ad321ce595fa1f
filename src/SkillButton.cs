/*
 * Runs one button of a three-tree skill screen. It shows a skill's current and next-level effect
 * in a shared text panel, raises the skill's level when pressed, and for the reset button clears a
 * whole tree. Levels and point counts live in the PlayerSkill component on the object tagged
 * SkillManager: per-tree level arrays indexed by skillID minus one, and spent and owned point
 * arrays indexed by treeID minus one. Start must run before the other methods, because it resolves
 * the PlayerSkill, the three shared labels and, for non-zero skillIDs, the child gauge.
 * increaseskill and resettree change that shared state, update gauges and overlay objects, and
 * then call displayskill so the panel matches the new levels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each instance is set up in the Inspector through treeID and skillID. The same public handlers
/// serve every button and branch on those two values, so a wrong pair of numbers makes a button
/// read and write another skill's slot.
/// </summary>
public class SkillButton : MonoBehaviour
{
    /// <summary>
    /// Shared label that every button writes the selected skill's name into. It is found by the
    /// GameObject name Skillname, and GameObject.Find only returns active objects, so the label
    /// must be active when Start runs.
    /// </summary>
    private Text skillname;
    /// <summary>
    /// Label for the effect at the skill's present level, or None at level 0; for the reset button
    /// it shows the token count instead.
    /// </summary>
    private Text currenteffect;
    /// <summary>
    /// Label for the effect one level up. It reads Maxed at level 5 and is emptied for the reset
    /// button.
    /// </summary>
    private Text nexteffect;
    /// <summary>
    /// Shared state read and written by every button: the firetree, icetree and thundertree level
    /// arrays, spentskillpoint and ownedskillpoint per tree, and shopitemlevel, whose element 6
    /// this class treats as the number of skill reset tokens.
    /// </summary>
    private PlayerSkill skill;
    /// <summary>
    /// Child object named Gauge under this button; each successful upgrade adds one to its
    /// SkillGaugeScript.skillvalue. It stays null for skillID 0, and it is never dereferenced there
    /// because increaseskill has no case 0.
    /// </summary>
    private GameObject childgauge;
    /// <summary>
    /// Object tagged SkillManager; Start uses it only to fetch the PlayerSkill component.
    /// </summary>
    private GameObject skillmanager;
    /// <summary>
    /// Overlay objects assigned in the Inspector that cover the locked alternative of an either-or
    /// skill pair (skills 2/3, 5/6 and 7/8). Indices 0 to 2 serve the Fire tree, 3 to 5 the Ice
    /// tree and 6 to 8 the Thunder tree, one per pair. A button that can reach a pair branch in
    /// increaseskill needs its array filled up to that index, or the access throws.
    /// </summary>
    public GameObject[] disableskill;

    //  [0][Reset Button]
    //  Fire Tree:    [1][Heat], [2][Blaze], [3][Heat Resistance], [4][Incinerate], [5][Magma Ball], [6][Greed], [7][Vampiric Flame], [8][No Pain No Gain], [9][Inferno]
    //  Ice Tree:     [1][Cold Snap], [2][Cold Grit], [3][Cold Resistance], [4][Frostbite], [5][Icewall], [6][Chill Potion], [7][Icy Fortitude], [8][Pickpocket], [9][Near-Perfect Cold]
    //  Thunder Tree: [1][Strike], [2][Bolt], [3][Isolator], [4][Electrocute], [5][Charged], [6][Charger], [7][Energize], [8][Electromagnet], [9][Supercell]
    public int skillID;

    //  [Tree ID]
    //  [1][Fire Tree], [2][Ice Tree], [3][Thunder Tree]
    public int treeID;

    // Start is called before the first frame update
    void Start()
    {
        // Everything is resolved by tag or name once. If the SkillManager tag or any of the three
        // label names is missing, the lookup returns null and the GetComponent call on it throws.
        skillmanager = GameObject.FindGameObjectWithTag("SkillManager");
        skill = skillmanager.GetComponent<PlayerSkill>();
        skillname = GameObject.Find("Skillname").GetComponent<Text>();
        currenteffect = GameObject.Find("Currenteffect").GetComponent<Text>();
        nexteffect = GameObject.Find("Nexteffect").GetComponent<Text>();

        // The reset button has no gauge child, so the lookup is skipped for it. For any other
        // button, a missing child named Gauge makes transform.Find return null and the .gameObject
        // access throw.
        if (skillID != 0)
        {
            childgauge = this.gameObject.transform.Find("Gauge").gameObject;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Fills the shared panel for this button. The outer switch picks the tree, the inner switch
    /// picks the skill, and the skill's level L (array element skillID - 1) is shown in three
    /// bands. L == 0 shows None plus the level-1 text, and L == 5 shows fixed maximum text plus
    /// Maxed. Any other L computes both lines from a per-level step: current = L * step, next = (L
    /// + 1) * step. A treeID or skillID outside the handled cases leaves the labels as they were.
    /// </summary>
    public void displayskill()
    {
        switch (treeID)
        {
            case 1:
                switch (skillID)
                {
                    // The number shown is shopitemlevel[6], the same counter that resettree checks
                    // and decrements. Because resettree ends by calling displayskill, the count
                    // shown here drops right after a reset that used a token.
                    case 0:
                        skillname.text = "Reset";
                        currenteffect.text = "Consume a Skill Reset Token to reset this tree and refund all skill points (You have " + skill.shopitemlevel[6].ToString()+")";
                        nexteffect.text = "";
                        break;

                    case 1:
                        skillname.text = "Heat";
                        // Heat steps 8% attack and 6% health drain per level. At L = 3 the current
                        // line reads 24% and 18%, and the next line reads 32% and 24%. The L == 5
                        // text hardcodes 40% and 30%, which equals 5 * 8 and 5 * 6.
                        if (skill.firetree[0] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Increases attack power by 8% but increases health drain by 6%";
                        }
                        else if (skill.firetree[0] == 5f)
                        {
                            currenteffect.text = "Increases attack power by 40% but increases health drain by 30%";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            currenteffect.text = "Increases attack power by " + skill.firetree[0] * 8 + "% but increases health drain by " + skill.firetree[0] * 6 + "%";
                            nexteffect.text = "Increases attack power by " + (skill.firetree[0] + 1) * 8 + "% but increases health drain by " + (skill.firetree[0] + 1) * 6 + "%";
                        }
                        break;

                    case 2:
                        // The spent-point figure in the title is display text only. The real gate
                        // is the spentskillpoint[0] >= 4 test in increaseskill, so the two must be
                        // changed together.
                        skillname.text = "Blaze\n(Spent SP requirement : 4)";
                        if (skill.firetree[1] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Decreases mana cost of attacks by 7%";
                        }
                        else if (skill.firetree[1] == 5f)
                        {
                            currenteffect.text = "Decreases mana cost of attacks by 35%";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Blaze steps 7% per level. L = 2 shows 14% now and 21% next, and the
                            // hardcoded 35% at L == 5 is 5 * 7.
                            currenteffect.text = "Decreases mana cost of attacks by " + skill.firetree[1] * 7 + "%";
                            nexteffect.text = "Decreases mana cost of attacks by " + (skill.firetree[1] + 1) * 7 + "%";
                        }
                        break;

                    case 3:
                        skillname.text = "Heat Resistance\n(Spent SP requirement : 4)";
                        // Heat Resistance steps 20% per level. At L = 4 the lines read 80% now and
                        // 100% next, so the wording at L == 5, no drain penalty at all, is the
                        // same 5 * 20 = 100% put in words.
                        if (skill.firetree[2] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Reduces Heat's health drain penalty by 20%";
                        }
                        else if (skill.firetree[2] == 5f)
                        {
                            currenteffect.text = "Heat no longer has health drain penalty";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            currenteffect.text = "Reduces Heat's health drain penalty by " + skill.firetree[2] * 20 + "%";
                            nexteffect.text = "Reduces Heat's health drain penalty by " + (skill.firetree[2] + 1) * 20 + "%";
                        }
                        break;

                    case 4:
                        // Incinerate shows the level itself as the damage level rather than a
                        // scaled number. L = 2 reads level 2 now and level 3 next.
                        skillname.text = "Incinerate\n(Spent SP requirement : 8)";
                        if (skill.firetree[3] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Applies burn damage to enemies hit by your attack (Damage level 1)";
                        }
                        else if (skill.firetree[3] == 5f)
                        {
                            currenteffect.text = "Applies burn damage to enemies hit by your attack (Damage level 5)";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            currenteffect.text = "Applies burn damage to enemies hit by your attack (Damage level " + skill.firetree[3] + ")";
                            nexteffect.text = "Applies burn damage to enemies hit by your attack (Damage level " + (skill.firetree[3] + 1) + ")";
                        }
                        break;

                    case 5:
                        skillname.text = "Magma Ball\n(Spent SP requirement : 14)";
                        if (skill.firetree[4] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Increases attack power further by 8% but decreases projectile speed by 4%";
                        }
                        else if (skill.firetree[4] == 5f)
                        {
                            currenteffect.text = "Increases attack power further by 40% but decreases projectile speed by 20%";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Magma Ball pairs an 8% attack gain with a 4% projectile-speed loss
                            // per level. L = 1 shows 8% and 4%, and the next line shows 16% and
                            // 8%.
                            currenteffect.text = "Increases attack power further by " + skill.firetree[4] * 8 + "% but decreases projectile speed by " + skill.firetree[4] * 4 + "%";
                            nexteffect.text = "Increases attack power further by " + (skill.firetree[4] + 1) * 8 + "% but decreases projectile speed by " + (skill.firetree[4] + 1) * 4 + "%";
                        }
                        break;

                    case 6:
                        skillname.text = "Greed\n(Spent SP requirement : 14)";
                        if (skill.firetree[5] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Increases coins gained by 10%";
                        }
                        else if (skill.firetree[5] == 5f)
                        {
                            currenteffect.text = "Increases coins gained by 50%";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Greed steps 10% per level. L = 3 shows 30% now and 40% next, and the
                            // maximum reads 50%.
                            currenteffect.text = "Increases coins gained by " + skill.firetree[5] * 10 + "%";
                            nexteffect.text = "Increases coins gained by " + (skill.firetree[5] + 1) * 10 + "%";
                        }
                        break;

                    case 7:
                        skillname.text = "Vampiric Flame\n(Spent SP requirement : 18)";
                        if (skill.firetree[6] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Regenerate health while Incinerate is active. (Effect level 1)";
                        }
                        else if (skill.firetree[6] == 5f)
                        {
                            currenteffect.text = "Regenerate health while Incinerate is active. (Effect level 5)";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Vampiric Flame, like Incinerate, prints the bare level as the effect
                            // level.
                            currenteffect.text = "Regenerate health while Incinerate is active. (Effect level " + skill.firetree[6] + ")";
                            nexteffect.text = "Regenerate health while Incinerate is active. (Effect level " + (skill.firetree[6] + 1) + ")";
                        }
                        break;

                    case 8:
                        skillname.text = "No Pain No Gain\n(Spent SP requirement : 18)";
                        if (skill.firetree[7] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Obtains 100 bonus exp whenever you take damage";
                        }
                        else if (skill.firetree[7] == 5f)
                        {
                            currenteffect.text = "Obtains 500 bonus exp whenever you take damage";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // No Pain No Gain grants a flat 100 exp per level with no percent
                            // sign. L = 4 shows 400 now and 500 next, the same figure as the
                            // hardcoded maximum.
                            currenteffect.text = "Obtains " + skill.firetree[7] * 100 + " bonus exp whenever you take damage";
                            nexteffect.text = "Obtains " + (skill.firetree[7] + 1) * 100 + " bonus exp whenever you take damage";
                        }
                        break;
                    case 9:
                        // The title's 24-point requirement matches the spentskillpoint[0] >= 24
                        // gate on Inferno in increaseskill.
                        skillname.text = "Inferno\n(Spent SP requirement : 24)";
                        if (skill.firetree[8] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Your attack consumes more mana but is now a fire field (Damage level 1)";
                        }
                        else if (skill.firetree[8] == 5f)
                        {
                            currenteffect.text = "Your attack consumes more mana but is now a fire field (Damage level 5)";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            currenteffect.text = "Your attack consumes more mana but is now a fire field (Damage level " + skill.firetree[8] + ")";
                            nexteffect.text = "Your attack consumes more mana but is now a fire field (Damage level " + (skill.firetree[8] + 1) + ")";
                        }
                        break;
                }
                break;


            // The Ice tree follows the Fire layout but reads icetree. Its reset entry shows the
            // same shared token count from shopitemlevel[6].
            case 2:
                switch (skillID)
                {
                    case 0:
                        skillname.text = "Reset";
                        currenteffect.text = "Consume a Skill Reset Token to reset this tree and refund all skill points (You have " + skill.shopitemlevel[6].ToString() + ")";
                        nexteffect.text = "";
                        break;

                    case 1:
                        skillname.text = "Cold Snap";
                        if (skill.icetree[0] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Health drains 8% slower but flight speed is 5% slower";
                        }
                        else if (skill.icetree[0] == 5f)
                        {
                            currenteffect.text = "Health drains 40% slower but flight speed is 25% slower";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Cold Snap has a benefit and a penalty: 8% slower drain and 5% slower
                            // flight per level. L = 2 reads 16% and 10% now, and 24% and 15% next.
                            currenteffect.text = "Health drains " + skill.icetree[0] * 8 + "% slower but flight speed is " + skill.icetree[0] * 5 + "% slower";
                            nexteffect.text = "Health drains " + (skill.icetree[0] + 1) * 8 + "% slower but flight speed is " + (skill.icetree[0] + 1) * 5 + "% slower";
                        }
                        break;

                    case 2:
                        skillname.text = "Cold Grit\n(Spent SP requirement : 4)";
                        if (skill.icetree[1] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "You take 5% less damage";
                        }
                        else if (skill.icetree[1] == 5f)
                        {
                            currenteffect.text = "You take 25% less damage";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Cold Grit steps 5% per level. L = 4 shows 20% now and 25% next, the
                            // same as the maximum text.
                            currenteffect.text = "You take " + skill.icetree[1] * 5 + "% less damage";
                            nexteffect.text = "You take " + (skill.icetree[1] + 1) * 5 + "% less damage";
                        }
                        break;

                    case 3:
                        skillname.text = "Cold Resistance\n(Spent SP requirement : 4)";
                        if (skill.icetree[2] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Reduce the negative effects of Cold Snap by 20%";
                        }
                        else if (skill.icetree[2] == 5f)
                        {
                            // At the maximum, 5 * 20 = 100% of Cold Snap's penalty is removed,
                            // which this text states as flight speed no longer being reduced.
                            currenteffect.text = "Cold Snap no longer reduces flight speed";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            currenteffect.text = "Reduce the negative effects of Cold Snap by " + skill.icetree[2] * 20 + "%";
                            nexteffect.text = "Reduce the negative effects of Cold Snap by " + (skill.icetree[2] + 1) * 20 + "%";
                        }
                        break;

                    case 4:
                        skillname.text = "Frostbite\n(Spent SP requirement : 8)";
                        if (skill.icetree[3] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Enemies hit by your attack have their attack power reduced by 8%";
                        }
                        else if (skill.icetree[3] == 5f)
                        {
                            currenteffect.text = "Enemies hit by your attack have their attack power reduced by 40%";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Frostbite steps 8% per level. L = 1 reads 8% now and 16% next.
                            currenteffect.text = "Enemies hit by your attack have their attack power reduced by " + skill.icetree[3] * 8 + "%";
                            nexteffect.text = "Enemies hit by your attack have their attack power reduced by " + (skill.icetree[3] + 1) * 8 + "%";
                        }
                        break;

                    case 5:
                        skillname.text = "Icewall\n(Spent SP requirement : 14)";
                        if (skill.icetree[4] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "You are invulnerable for 3 seconds after taking damage";
                        }
                        else if (skill.icetree[4] == 5f)
                        {
                            currenteffect.text = "You are invulnerable for 7 seconds after taking damage";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Icewall, unlike the others, starts from an offset: 3 seconds at
                            // level 1 plus 1 second for each level above it. So current = 3 + (L -
                            // 1) and next = 3 + L. At L = 2 this gives 4 now and 5 next, and at L
                            // = 4 it gives 6 and 7; the fixed 7 seconds at L == 5 continues the
                            // same line.
                            currenteffect.text = "You are invulnerable for " + (3f + (skill.icetree[4] - 1f) * 1f) + " seconds after taking damage";
                            nexteffect.text = "You are invulnerable for " + (3 + skill.icetree[4] * 1) + " seconds after taking damage";
                        }
                        break;

                    case 6:
                        skillname.text = "Chill Potion\n(Spent SP requirement : 14)";
                        if (skill.icetree[5] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Increases the effectiveness of potions by 8%";
                        }
                        else if (skill.icetree[5] == 5f)
                        {
                            currenteffect.text = "Increases the effectiveness of potions by 40%";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Chill Potion steps 8% per level. L = 3 shows 24% now and 32% next.
                            currenteffect.text = "Increases the effectiveness of potions by " + skill.icetree[5] * 8 + "%";
                            nexteffect.text = "Increases the effectiveness of potions by " + (skill.icetree[5] + 1) * 8 + "%";
                        }
                        break;

                    case 7:
                        skillname.text = "Icy Fortitude\n(Spent SP requirement : 18)";
                        if (skill.icetree[6] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Further reduce damage taken by 5%";
                        }
                        else if (skill.icetree[6] == 5f)
                        {
                            currenteffect.text = "Further reduce damage taken by 25%";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Icy Fortitude steps 5% per level, on top of Cold Grit. L = 2 reads
                            // 10% now and 15% next.
                            currenteffect.text = "Further reduce damage taken by " + skill.icetree[6] * 5 + "%";
                            nexteffect.text = "Further reduce damage taken by " + (skill.icetree[6] + 1) * 5 + "%";
                        }
                        break;

                    case 8:
                        skillname.text = "Pickpocket\n(Spent SP requirement : 18)";
                        if (skill.icetree[7] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Enemies might drop coins upon taking damage (Effect level 1)";
                        }
                        else if (skill.icetree[7] == 5f)
                        {
                            currenteffect.text = "Enemies might drop coins upon taking damage (Effect level 5)";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Multiplying by 1 leaves the level unchanged, so Pickpocket shows the
                            // bare level as its effect level.
                            currenteffect.text = "Enemies might drop coins upon taking damage (Effect level " + skill.icetree[7] * 1 + ")";
                            nexteffect.text = "Enemies might drop coins upon taking damage (Effect level " + (skill.icetree[7] + 1) * 1 + ")";
                        }
                        break;
                    case 9:
                        skillname.text = "Near-Perfect Cold\n(Spent SP requirement : 24)";
                        if (skill.icetree[8] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Your attacks have a 5% chance to instantly knock out the enemy";
                        }
                        else if (skill.icetree[8] == 5f)
                        {
                            currenteffect.text = "Your attacks have a 25% chance to instantly knock out the enemy";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Near-Perfect Cold steps a 5% chance per level. L = 3 shows 15% now
                            // and 20% next, and the maximum is 25%.
                            currenteffect.text = "Your attacks have a  " + skill.icetree[8] * 5 + "% chance to instantly knock out the enemy";
                            nexteffect.text = "Your attacks have a  " + (skill.icetree[8] + 1) * 5 + "% chance to instantly knock out the enemy";
                        }
                        break;
                }
                break;



            // The Thunder tree follows the same layout again, reading thundertree.
            case 3:
                switch (skillID)
                {
                    case 0:
                        skillname.text = "Reset";
                        currenteffect.text = "Consume a Skill Reset Token to reset this tree and refund all skill points (You have " + skill.shopitemlevel[6].ToString() + ")";
                        nexteffect.text = "";
                        break;

                    case 1:
                        skillname.text = "Strike";
                        if (skill.thundertree[0] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Increases projectile speed by 40% but also increases damage taken by 8%";
                        }
                        else if (skill.thundertree[0] == 5f)
                        {
                            currenteffect.text = "Increases projectile speed by 200% but also increases damage taken by 40%";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Strike steps 40% projectile speed and 8% damage taken per level. L =
                            // 2 shows 80% and 16% now, 120% and 24% next; the maximum of 200% and
                            // 40% is 5 times the step.
                            currenteffect.text = "Increases projectile speed by " + skill.thundertree[0] * 40 + "% but also increases damage taken by " + skill.thundertree[0] * 8 + "%";
                            nexteffect.text = "Increases projectile speed by " + (skill.thundertree[0] + 1) * 40 + "% but also increases damage taken by " + (skill.thundertree[0] + 1) * 8 + "%";
                        }
                        break;

                    case 2:
                        skillname.text = "Bolt\n(Spent SP requirement : 4)";
                        if (skill.thundertree[1] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Increases flight speed by 7%";
                        }
                        else if (skill.thundertree[1] == 5f)
                        {
                            currenteffect.text = "Increases flight speed by 35%";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Bolt steps 7% flight speed per level. L = 4 shows 28% now and 35%
                            // next.
                            currenteffect.text = "Increases flight speed by " + skill.thundertree[1] * 7 + "%";
                            nexteffect.text = "Increases flight speed by " + (skill.thundertree[1] + 1) * 7 + "%";
                        }
                        break;

                    case 3:
                        skillname.text = "Isolator\n(Spent SP requirement : 4)";
                        if (skill.thundertree[2] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Reduce the negative effects of Strike by 20%";
                        }
                        else if (skill.thundertree[2] == 5f)
                        {
                            currenteffect.text = "Strike no longer increases damage taken";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Isolator steps 20% per level against Strike's penalty. As with Heat
                            // Resistance and Cold Resistance, the text at L == 5 states the full
                            // 100% as the penalty being gone.
                            currenteffect.text = "Reduce the negative effects of Strike by " + skill.thundertree[2] * 20 + "%";
                            nexteffect.text = "Reduce the negative effects of Strike by " + (skill.thundertree[2] + 1) * 20 + "%";
                        }
                        break;

                    case 4:
                        skillname.text = "Electrocute\n(Spent SP requirement : 8)";
                        if (skill.thundertree[3] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Enemies hit by attack will take 8% more damage from further hits";
                        }
                        else if (skill.thundertree[3] == 5f)
                        {
                            currenteffect.text = "Enemies hit by attack will take 40% more damage from further hits";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Electrocute steps 8% per level. L = 2 shows 16% now and 24% next.
                            currenteffect.text = "Enemies hit by attack will take " + skill.thundertree[3] * 8 + "% more damage from further hits";
                            nexteffect.text = "Enemies hit by attack will take " + (skill.thundertree[3] + 1) * 8 + "% more damage from further hits";
                        }
                        break;

                    case 5:
                        skillname.text = "Charged\n(Spent SP requirement : 14)";
                        if (skill.thundertree[4] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Increases max mana by 36";
                        }
                        else if (skill.thundertree[4] == 5f)
                        {
                            currenteffect.text = "Increases max mana by 180";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Charged adds a flat 36 max mana per level with no percent sign. L =
                            // 3 shows 108 now and 144 next, and the maximum 180 is 5 * 36.
                            currenteffect.text = "Increases max mana by " + skill.thundertree[4] * 36;
                            nexteffect.text = "Increases max mana by " + (skill.thundertree[4] + 1) * 36;
                        }
                        break;

                    case 6:
                        skillname.text = "Charger\n(Spent SP requirement : 14)";
                        if (skill.thundertree[5] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Increases mana regen by 100%";
                        }
                        else if (skill.thundertree[5] == 5f)
                        {
                            currenteffect.text = "Increases mana regen by 500%";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Charger steps 100% mana regen per level. L = 2 shows 200% now and
                            // 300% next.
                            currenteffect.text = "Increases mana regen by " + skill.thundertree[5] * 100 + "%";
                            nexteffect.text = "Increases mana regen by " + (skill.thundertree[5] + 1) * 100 + "%";
                        }
                        break;

                    case 7:
                        skillname.text = "Energize\n(Spent SP requirement : 18)";
                        if (skill.thundertree[6] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Knocking out an enemy restores health by 3";
                        }
                        else if (skill.thundertree[6] == 5f)
                        {
                            currenteffect.text = "Knocking out an enemy restores health by 15";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Energize restores a flat 3 health per level. L = 4 shows 12 now and
                            // 15 next, the same as the maximum text.
                            currenteffect.text = "Knocking out an enemy restores health by " + skill.thundertree[6] * 3;
                            nexteffect.text = "Knocking out an enemy restores health by " + (skill.thundertree[6] + 1) * 3;
                        }
                        break;

                    case 8:
                        skillname.text = "Electromagnet\n(Spent SP requirement : 18)";
                        if (skill.thundertree[7] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Pickups are drawn towards you (Radius level 1)";
                        }
                        else if (skill.thundertree[7] == 5f)
                        {
                            currenteffect.text = "Pickups are drawn towards you (Radius level 5)";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Electromagnet prints the bare level as the radius level; multiplying
                            // by 1 leaves it unchanged.
                            currenteffect.text = "Pickups are drawn towards you (Radius level " + skill.thundertree[7] * 1 + ")";
                            nexteffect.text = "Pickups are drawn towards you (Radius level " + (skill.thundertree[7] + 1) * 1 + ")";
                        }
                        break;
                    case 9:
                        skillname.text = "Supercell\n(Spent SP requirement : 24)";
                        if (skill.thundertree[8] == 0)
                        {
                            currenteffect.text = "None";
                            nexteffect.text = "Triggers a speed powerup every 10 attacks (Consumes 250 mana)";
                        }
                        else if (skill.thundertree[8] == 5f)
                        {
                            currenteffect.text = "Triggers a speed powerup every 6 attacks (Consumes 150 mana)";
                            nexteffect.text = "Maxed";
                        }
                        else
                        {
                            // Both Supercell figures fall as the level rises: the interval is 11 -
                            // L attacks and the cost is 250 - (L - 1) * 25 mana. At L = 2 the
                            // current line reads 9 attacks and 225 mana, and the next line reads 8
                            // attacks and 200 mana. At L = 4 the next line reads 6 attacks and 150
                            // mana, which matches the fixed L == 5 text; L = 1 gives 10 and 250,
                            // the same as the level-0 preview.
                            currenteffect.text = "Triggers a speed powerup every " + (11 - skill.thundertree[8]) + " attacks (Consumes " + (250 - (skill.thundertree[8] - 1) * 25) + " mana)";
                            nexteffect.text = "Triggers a speed powerup every " + (11 - (skill.thundertree[8] + 1)) + " attacks (Consumes " + (250 - skill.thundertree[8] * 25) + " mana)";
                        }
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Bound to a UI button; unlike the other handlers it does not touch the skill state.
    /// </summary>
    public void returntomainmenu()
    {
        // Loads the scene at build index 5. LoadScene without a mode argument replaces the current
        // scene, so this screen's objects are destroyed unless something marked them to persist.
        SceneManager.LoadScene(5);
    }

    /// <summary>
    /// Clears every level of this button's tree and zeroes its spent counter, but only when at
    /// least one reset token (shopitemlevel[6]) exists. With zero tokens the call does nothing, not
    /// even a panel refresh. Owned points are left alone, so the refund is simply the whole owned
    /// count becoming available again once spent is zero.
    /// </summary>
    public void resettree()
    {
        // Both searches run before anything is deactivated. FindGameObjectsWithTag returns only
        // active objects, so the lists hold the gauges and overlays that are visible at this
        // moment.
        GameObject[] gauge = GameObject.FindGameObjectsWithTag("Gauge");
        GameObject[] disable = GameObject.FindGameObjectsWithTag("Disable");
        // Example: with 2 tokens and 7 points spent in the Fire tree, one reset leaves 1 token and
        // 0 spent. Pressing it again with 0 spent keeps the 1 token, because no points were spent.
        if (skill.shopitemlevel[6] > 0)
        {
            switch (treeID)
            {
                case 1:
                    // The token check has to read spentskillpoint before it is zeroed a few lines
                    // below. Read after zeroing it would always be 0, and no token would ever be
                    // taken.
                    if (skill.spentskillpoint[0] > 0)
                    {
                        skill.shopitemlevel[6] -= 1;
                    }
                    // Nine slots: indices 0 to 8 hold the levels of skill IDs 1 to 9.
                    for (int i = 0; i < 9; i++)
                    {
                        skill.firetree[i] = 0;
                    }
                    skill.spentskillpoint[0] = 0;
                    // Hides every active Disable-tagged overlay found above, which lifts the
                    // either-or locks that increaseskill set up for the paired skills.
                    for (int i = 0; i < disable.Length; i++)
                    {
                        disable[i].SetActive(false);
                    }
                    // calculategauge runs only after the levels and the spent count are zeroed, so
                    // whatever it reads from PlayerSkill is already reset.
                    for (int i = 0; i < gauge.Length; i++)
                    {
                        gauge[i].GetComponent<SkillGaugeScript>().calculategauge();
                    }
                    // Refreshes the panel. Called from the reset button (skillID 0), this reprints
                    // the Reset text with the reduced token count.
                    displayskill();
                    break;

                // Same sequence for the Ice tree, using icetree and spentskillpoint[1].
                case 2:
                    if (skill.spentskillpoint[1] > 0)
                    {
                        skill.shopitemlevel[6] -= 1;
                    }
                    for (int i = 0; i < 9; i++)
                    {
                        skill.icetree[i] = 0;
                    }
                    skill.spentskillpoint[1] = 0;
                    for (int i = 0; i < disable.Length; i++)
                    {
                        disable[i].SetActive(false);
                    }
                    for (int i = 0; i < gauge.Length; i++)
                    {
                        gauge[i].GetComponent<SkillGaugeScript>().calculategauge();
                    }
                    displayskill();
                    break;

                // Same sequence for the Thunder tree, using thundertree and spentskillpoint[2].
                case 3:
                    if (skill.spentskillpoint[2] > 0)
                    {
                        skill.shopitemlevel[6] -= 1;
                    }
                    for (int i = 0; i < 9; i++)
                    {
                        skill.thundertree[i] = 0;
                    }
                    skill.spentskillpoint[2] = 0;
                    for (int i = 0; i < disable.Length; i++)
                    {
                        disable[i].SetActive(false);
                    }
                    for (int i = 0; i < gauge.Length; i++)
                    {
                        gauge[i].GetComponent<SkillGaugeScript>().calculategauge();
                    }
                    displayskill();
                    break;
            }
        }
    }

    /// <summary>
    /// Tries to raise this button's skill by one level. A purchase needs the level below 5, an
    /// unspent point in that tree (ownedskillpoint greater than spentskillpoint) and, except for
    /// skills 1, a minimum number of points already spent in the tree: 4, 8, 14, 18 or 24 by tier.
    /// Every case ends in displayskill, so the panel also refreshes when a purchase is refused.
    /// skillID 0 has no case, so this method does nothing for the reset button.
    /// </summary>
    public void increaseskill()
    {
        switch (treeID)
        {
            case 1:
                switch (skillID)
                {
                    case 1:
                        // The first skill of a tree has no spent-point gate. With 3 owned and 3
                        // spent the owned > spent test fails, nothing changes, and only the panel
                        // is redrawn.
                        if (skill.firetree[0] < 5 && skill.ownedskillpoint[0] > skill.spentskillpoint[0])
                        {
                            skill.firetree[0]++;
                            skill.spentskillpoint[0]+=1;
                            // The gauge value is raised together with the level array and the
                            // spent count, so the three stay one-for-one.
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue += 1f;
                        }
                        displayskill();
                        break;

                    case 2:
                        // Blaze and Heat Resistance exclude each other: each requires the other to
                        // be at level 0 (< 1). The tier gate reads points spent before this
                        // purchase, so with 4 spent and 5 owned the upgrade goes through and spent
                        // becomes 5.
                        if (skill.firetree[1] < 5 && skill.spentskillpoint[0] >= 4 && skill.ownedskillpoint[0] > skill.spentskillpoint[0] && skill.firetree[2] < 1)
                        {
                            skill.firetree[1]++;
                            skill.spentskillpoint[0]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            // The sibling button is found by its GameObject name, and the pair's
                            // overlay is moved on top of it to show it as locked.
                            // RectTransform.position is a Vector3; storing it in a Vector2 drops
                            // z, and assigning it back sets z to 0.
                            Vector2 temp = GameObject.Find("Fire3").GetComponent<RectTransform>().position;
                            // This runs on every successful upgrade, not only the first. Repeating
                            // SetActive(true) and the same position leaves the overlay as it was.
                            disableskill[0].SetActive(true);
                            disableskill[0].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 3:
                        // Mirror of Blaze: Heat Resistance needs Blaze at 0, and the same overlay
                        // disableskill[0] is placed over Fire2 instead.
                        if (skill.firetree[2] < 5 && skill.spentskillpoint[0] >= 4 && skill.ownedskillpoint[0] > skill.spentskillpoint[0] && skill.firetree[1] < 1)
                        {
                            skill.firetree[2]++;
                            skill.spentskillpoint[0]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Fire2").GetComponent<RectTransform>().position;
                            disableskill[0].SetActive(true);
                            disableskill[0].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 4:
                        // Incinerate has no partner, so it sets no overlay. With 7 points spent
                        // the 8-point gate refuses it.
                        if (skill.firetree[3] < 5 && skill.spentskillpoint[0] >= 8 && skill.ownedskillpoint[0] > skill.spentskillpoint[0])
                        {
                            skill.firetree[3]++;
                            skill.spentskillpoint[0] += 1;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue += 1f;
                        }
                        displayskill();
                        break;

                    case 5:
                        // Magma Ball and Greed form the 14-point pair and share overlay
                        // disableskill[1]. Raising Magma Ball covers Fire6, and from then on
                        // Greed's own test on firetree[4] fails until the tree is reset.
                        if (skill.firetree[4] < 5 && skill.spentskillpoint[0] >= 14 && skill.ownedskillpoint[0] > skill.spentskillpoint[0] && skill.firetree[5] < 1)
                        {
                            skill.firetree[4]++;
                            skill.spentskillpoint[0]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Fire6").GetComponent<RectTransform>().position;
                            disableskill[1].SetActive(true);
                            disableskill[1].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 6:
                        // Mirror of Magma Ball: Greed needs Magma Ball at 0 and covers Fire5.
                        if (skill.firetree[5] < 5 && skill.spentskillpoint[0] >= 14 && skill.ownedskillpoint[0] > skill.spentskillpoint[0] && skill.firetree[4] < 1)
                        {
                            skill.firetree[5]++;
                            skill.spentskillpoint[0]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Fire5").GetComponent<RectTransform>().position;
                            disableskill[1].SetActive(true);
                            disableskill[1].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 7:
                        // Vampiric Flame and No Pain No Gain form the 18-point pair with overlay
                        // disableskill[2]. Raising Vampiric Flame covers Fire8.
                        if (skill.firetree[6] < 5 && skill.spentskillpoint[0] >= 18 && skill.ownedskillpoint[0] > skill.spentskillpoint[0] && skill.firetree[7] < 1)
                        {
                            skill.firetree[6]++;
                            skill.spentskillpoint[0]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Fire8").GetComponent<RectTransform>().position;
                            disableskill[2].SetActive(true);
                            disableskill[2].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 8:
                        // Mirror of Vampiric Flame: No Pain No Gain needs Vampiric Flame at 0 and
                        // covers Fire7.
                        if (skill.firetree[7] < 5 && skill.spentskillpoint[0] >= 18 && skill.ownedskillpoint[0] > skill.spentskillpoint[0] && skill.firetree[6] < 1)
                        {
                            skill.firetree[7]++;
                            skill.spentskillpoint[0]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Fire7").GetComponent<RectTransform>().position;
                            disableskill[2].SetActive(true);
                            disableskill[2].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 9:
                        // Inferno is the last tier, gated at 24 points spent and unpaired. With 24
                        // spent, 30 owned and level 4 it rises to 5, after which the < 5 test
                        // refuses further presses.
                        if (skill.firetree[8] < 5 && skill.spentskillpoint[0] >= 24 && skill.ownedskillpoint[0] > skill.spentskillpoint[0])
                        {
                            skill.firetree[8]++;
                            skill.spentskillpoint[0] += 1;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue += 1f;
                        }
                        displayskill();
                        break;
                }
                break;

            // The Ice tree uses the same rules with icetree, spentskillpoint[1] and
            // ownedskillpoint[1], and its pairs use overlays 3 to 5.
            case 2:
                switch (skillID)
                {
                    case 1:
                        // Cold Snap is the ungated entry skill of the Ice tree; it only needs a
                        // spare Ice point and a level below 5.
                        if (skill.icetree[0] < 5 && skill.ownedskillpoint[1] > skill.spentskillpoint[1])
                        {
                            skill.icetree[0]++;
                            skill.spentskillpoint[1] += 1;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue += 1f;
                        }
                        displayskill();
                        break;

                    case 2:
                        // Cold Grit and Cold Resistance exclude each other at the 4-point tier.
                        // Raising Cold Grit places disableskill[3] over Ice3.
                        if (skill.icetree[1] < 5 && skill.spentskillpoint[1] >= 4 && skill.ownedskillpoint[1] > skill.spentskillpoint[1] && skill.icetree[2] < 1)
                        {
                            skill.icetree[1]++;
                            skill.spentskillpoint[1]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Ice3").GetComponent<RectTransform>().position;
                            disableskill[3].SetActive(true);
                            disableskill[3].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 3:
                        // Mirror of Cold Grit: Cold Resistance needs Cold Grit at 0 and covers
                        // Ice2.
                        if (skill.icetree[2] < 5 && skill.spentskillpoint[1] >= 4 && skill.ownedskillpoint[1] > skill.spentskillpoint[1] && skill.icetree[1] < 1)
                        {
                            skill.icetree[2]++;
                            skill.spentskillpoint[1]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Ice2").GetComponent<RectTransform>().position;
                            disableskill[3].SetActive(true);
                            disableskill[3].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 4:
                        // Frostbite is unpaired and gated at 8 Ice points spent.
                        if (skill.icetree[3] < 5 && skill.spentskillpoint[1] >= 8 && skill.ownedskillpoint[1] > skill.spentskillpoint[1])
                        {
                            skill.icetree[3]++;
                            skill.spentskillpoint[1] += 1;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue += 1f;
                        }
                        displayskill();
                        break;

                    case 5:
                        // Icewall and Chill Potion form the 14-point Ice pair with overlay
                        // disableskill[4]. Raising Icewall covers Ice6.
                        if (skill.icetree[4] < 5 && skill.spentskillpoint[1] >= 14 && skill.ownedskillpoint[1] > skill.spentskillpoint[1] && skill.icetree[5] < 1)
                        {
                            skill.icetree[4]++;
                            skill.spentskillpoint[1]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Ice6").GetComponent<RectTransform>().position;
                            disableskill[4].SetActive(true);
                            disableskill[4].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 6:
                        // Mirror of Icewall: Chill Potion needs Icewall at 0 and covers Ice5.
                        if (skill.icetree[5] < 5 && skill.spentskillpoint[1] >= 14 && skill.ownedskillpoint[1] > skill.spentskillpoint[1] && skill.icetree[4] < 1)
                        {
                            skill.icetree[5]++;
                            skill.spentskillpoint[1]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Ice5").GetComponent<RectTransform>().position;
                            disableskill[4].SetActive(true);
                            disableskill[4].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 7:
                        // Icy Fortitude and Pickpocket form the 18-point Ice pair with overlay
                        // disableskill[5]. Raising Icy Fortitude covers Ice8.
                        if (skill.icetree[6] < 5 && skill.spentskillpoint[1] >= 18 && skill.ownedskillpoint[1] > skill.spentskillpoint[1] && skill.icetree[7] < 1)
                        {
                            skill.icetree[6]++;
                            skill.spentskillpoint[1]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Ice8").GetComponent<RectTransform>().position;
                            disableskill[5].SetActive(true);
                            disableskill[5].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 8:
                        // Mirror of Icy Fortitude: Pickpocket needs Icy Fortitude at 0 and covers
                        // Ice7.
                        if (skill.icetree[7] < 5 && skill.spentskillpoint[1] >= 18 && skill.ownedskillpoint[1] > skill.spentskillpoint[1] && skill.icetree[6] < 1)
                        {
                            skill.icetree[7]++;
                            skill.spentskillpoint[1]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Ice7").GetComponent<RectTransform>().position;
                            disableskill[5].SetActive(true);
                            disableskill[5].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 9:
                        // Near-Perfect Cold is the 24-point Ice capstone and unpaired.
                        if (skill.icetree[8] < 5 && skill.spentskillpoint[1] >= 24 && skill.ownedskillpoint[1] > skill.spentskillpoint[1])
                        {
                            skill.icetree[8]++;
                            skill.spentskillpoint[1] += 1;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue += 1f;
                        }
                        displayskill();
                        break;
                }
                break;

            // The Thunder tree uses thundertree, spentskillpoint[2] and ownedskillpoint[2], and
            // its pairs use overlays 6 to 8.
            case 3:
                switch (skillID)
                {
                    case 1:
                        // Strike is the ungated entry skill of the Thunder tree.
                        if (skill.thundertree[0] < 5 && skill.ownedskillpoint[2] > skill.spentskillpoint[2])
                        {
                            skill.thundertree[0]++;
                            skill.spentskillpoint[2] += 1;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue += 1f;
                        }
                        displayskill();
                        break;

                    case 2:
                        // Bolt and Isolator exclude each other at the 4-point tier. Raising Bolt
                        // places disableskill[6] over Thunder3.
                        if (skill.thundertree[1] < 5 && skill.spentskillpoint[2] >= 4 && skill.ownedskillpoint[2] > skill.spentskillpoint[2] && skill.thundertree[2] < 1)
                        {
                            skill.thundertree[1]++;
                            skill.spentskillpoint[2]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Thunder3").GetComponent<RectTransform>().position;
                            disableskill[6].SetActive(true);
                            disableskill[6].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 3:
                        // Mirror of Bolt: Isolator needs Bolt at 0 and covers Thunder2.
                        if (skill.thundertree[2] < 5 && skill.spentskillpoint[2] >= 4 && skill.ownedskillpoint[2] > skill.spentskillpoint[2] && skill.thundertree[1] < 1)
                        {
                            skill.thundertree[2]++;
                            skill.spentskillpoint[2]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Thunder2").GetComponent<RectTransform>().position;
                            disableskill[6].SetActive(true);
                            disableskill[6].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 4:
                        // Electrocute is unpaired and gated at 8 Thunder points spent.
                        if (skill.thundertree[3] < 5 && skill.spentskillpoint[2] >= 8 && skill.ownedskillpoint[2] > skill.spentskillpoint[2])
                        {
                            skill.thundertree[3]++;
                            skill.spentskillpoint[2] += 1;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue += 1f;
                        }
                        displayskill();
                        break;

                    case 5:
                        // Charged and Charger form the 14-point Thunder pair with overlay
                        // disableskill[7]. Raising Charged covers Thunder6.
                        if (skill.thundertree[4] < 5 && skill.spentskillpoint[2] >= 14 && skill.ownedskillpoint[2] > skill.spentskillpoint[2] && skill.thundertree[5] < 1)
                        {
                            skill.thundertree[4]++;
                            skill.spentskillpoint[2]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Thunder6").GetComponent<RectTransform>().position;
                            disableskill[7].SetActive(true);
                            disableskill[7].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 6:
                        // Mirror of Charged: Charger needs Charged at 0 and covers Thunder5.
                        if (skill.thundertree[5] < 5 && skill.spentskillpoint[2] >= 14 && skill.ownedskillpoint[2] > skill.spentskillpoint[2] && skill.thundertree[4] < 1)
                        {
                            skill.thundertree[5]++;
                            skill.spentskillpoint[2]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Thunder5").GetComponent<RectTransform>().position;
                            disableskill[7].SetActive(true);
                            disableskill[7].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 7:
                        // Energize and Electromagnet form the 18-point Thunder pair with overlay
                        // disableskill[8], the last index the array must hold. Raising Energize
                        // covers Thunder8.
                        if (skill.thundertree[6] < 5 && skill.spentskillpoint[2] >= 18 && skill.ownedskillpoint[2] > skill.spentskillpoint[2] && skill.thundertree[7] < 1)
                        {
                            skill.thundertree[6]++;
                            skill.spentskillpoint[2]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Thunder8").GetComponent<RectTransform>().position;
                            disableskill[8].SetActive(true);
                            disableskill[8].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 8:
                        // Mirror of Energize: Electromagnet needs Energize at 0 and covers
                        // Thunder7.
                        if (skill.thundertree[7] < 5 && skill.spentskillpoint[2] >= 18 && skill.ownedskillpoint[2] > skill.spentskillpoint[2] && skill.thundertree[6] < 1)
                        {
                            skill.thundertree[7]++;
                            skill.spentskillpoint[2]++;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue ++;
                            Vector2 temp = GameObject.Find("Thunder7").GetComponent<RectTransform>().position;
                            disableskill[8].SetActive(true);
                            disableskill[8].GetComponent<RectTransform>().position = temp;
                        }
                        displayskill();
                        break;

                    case 9:
                        // Supercell is the 24-point Thunder capstone. Like the other capstones it
                        // sets no overlay, and it ends in displayskill so the panel shows the new
                        // interval and mana cost.
                        if (skill.thundertree[8] < 5 && skill.spentskillpoint[2] >= 24 && skill.ownedskillpoint[2] > skill.spentskillpoint[2])
                        {
                            skill.thundertree[8]++;
                            skill.spentskillpoint[2] += 1;
                            childgauge.GetComponent<SkillGaugeScript>().skillvalue += 1f;
                        }
                        displayskill();
                        break;
                }
                break;
        }
    }
}
