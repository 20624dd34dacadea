/*
 * Holds the text shown for each mission as six parallel string arrays indexed by level number, so
 * entry N of every array belongs to level N. Awake gives each array 46 slots and then fills them
 * through assign_values. Slot 0 of every array is a placeholder, and slots 1 to 45 hold the
 * playable levels. The class holds no other state and has no lookup methods; the arrays are public
 * fields that are read directly.
 */
using UnityEngine;


public class level_description : Singleton<level_description> {

	/// <summary>
	/// Mission titles. Slot 0 holds a placeholder word here, while the other five arrays leave slot
	/// 0 as an empty string.
	/// </summary>
	public string [] level_start_headings;
	/// <summary>
	/// Short objective lines. Several levels share the same wording; for example, levels 1 and 17
	/// both read Take out the Commander.
	/// </summary>
	public string [] level_start_subjects;
	/// <summary>
	/// Briefing paragraphs that use NGUI bracket color markup: [FF0000] starts red text and [-]
	/// returns to the previous color, so the two tags are kept in pairs.
	/// </summary>
	public string [] level_des_texts;
    /// <summary>
    /// Hint text for a level the player has failed, at the same index as that level's objective.
    /// </summary>
    public string[] level_fail_tips;

    /// <summary>
    /// Success banners. These are not written per level but repeat a cycle of four phrases,
    /// described in the region below.
    /// </summary>
    public string[] level_success_subjects;
    /// <summary>
    /// Failure reasons. Most of them name a target who escaped, a protected person or place that
    /// was lost, or the player being spotted.
    /// </summary>
    public string[] level_failed_subjects;


	/// <summary>
	/// Awake runs before any Start in the scene, so scripts that read these arrays from Start find
	/// them already filled.
	/// </summary>
	void Awake () {

		 // All six arrays must have the same size. If a level index were valid in one array and
		 // not in another, reading only that array would throw. A level 46 would need every size
		 // here raised, or assign_values would throw IndexOutOfRangeException on its first write
		 // past the end.
		 level_start_headings = new string[46];
		 level_start_subjects = new string[46];
		 level_des_texts      = new string[46];
        level_fail_tips = new string[46];
        level_success_subjects = new string[46];
        level_failed_subjects = new string[46];
		// This call must come after allocation. assign_values writes into the arrays by index and
		// does not size them itself, so it would fail on arrays that were not yet sized.
		assign_values();

	}
	
	/// <summary>
	/// This method is public and only overwrites existing slots with fixed literals, so calling it
	/// again restores the same text. It depends on Awake having sized every array to at least 46
	/// first. Each region below writes slot 0 of one array and then slots 1 to 45 in order.
	/// </summary>
	public void assign_values() 
	{

        #region heading
		
		//level 0
		level_start_headings [0] = "Dummy";
        // The index equals the level number: slot 1 is the first playable mission, and every other
        // array uses slot 1 for the same mission.
        level_start_headings [1] = "Walking with the Reaper";
        level_start_headings [2] = "In the line of Duty";
        level_start_headings [3] = "Catwalk";
        level_start_headings [4] = "Inside Job";
        level_start_headings [5] = "Political Boondoggle";
        level_start_headings [6] = "The Push";
        level_start_headings [7] = "Act of Infiltration";
        level_start_headings [8] = "Belligerent Confidant";
        level_start_headings [9] = "For the Homeland";
        level_start_headings [10] = "Wings on Fire";
        // Level 11's title goes with its objective Destroy the base and with its briefing about
        // the ammunition depot.
        level_start_headings [11] = "Demolition Derby";
        level_start_headings [12] = "In Due Time";
        level_start_headings [13] = "The Dark Night";
        level_start_headings [14] = "One Way Trip";
        level_start_headings [15] = "Derailment";
        level_start_headings [16] = "The Establishment";
        level_start_headings [17] = "Morning Walk";
        level_start_headings [18] = "Security Breach";
        level_start_headings [19] = "Sabotage";
        level_start_headings [20] = "Acquaintance";
        level_start_headings [21] = "Rail Road Economy";
        level_start_headings [22] = "Severing Ties";
        level_start_headings [23] = "Sniper Heaven";
        level_start_headings [24] = "Dreams of Ammo";
        level_start_headings [25] = "Sweet Revenge";
        level_start_headings [26] = "Discontent";
        level_start_headings [27] = "Information Dissemination";
        level_start_headings [28] = "Personal Vendetta";
        level_start_headings [29] = "Tunes of Destruction";
        level_start_headings [30] = "Disgruntled Employee";
        level_start_headings [31] = "Behind enemy lines";
        // Level 32's title goes with a farewell speech in its briefing and with the objective to
        // protect the Commander.
        level_start_headings [32] = "Valediction";
        level_start_headings [33] = "Whack Job";
        level_start_headings [34] = "Black Bag Job";
        level_start_headings [35] = "Ready to Board";
        level_start_headings [36] = "Double Duty";
        level_start_headings [37] = "Change of Guard";
        level_start_headings [38] = "Farewell";
        level_start_headings [39] = "Crossroads";
        level_start_headings [40] = "Death from Above";
        level_start_headings [41] = "Killing Spree";
        level_start_headings [42] = "Dereliction of Duty";
        level_start_headings [43] = "Demolition Target";
        level_start_headings [44] = "March to Glory";
        // Slot 45 is the highest index that the 46-slot arrays allow.
        level_start_headings [45] = "Directed Energy";
        
        #endregion


        #region subject
        //level 0

		level_start_subjects [0] = "";

        // Objectives use the same index as the titles above; for example, slot 5 pairs Political
        // Boondoggle with Take out Himmelsman.
        level_start_subjects [ 1] = "Take out the Commander";
        level_start_subjects [ 2] = "Kill the Colonel";
        level_start_subjects [ 3] = "Take out the Brigadier";
        level_start_subjects [ 4] = "Take out the suicide bomber";
        level_start_subjects [ 5] = "Take out Himmelsman";
        // The count of 4 in this objective also appears in the level 6 briefing. Nothing derives
        // the two strings from a shared value, so a change to the kill target needs both edited.
        level_start_subjects [ 6] = "Kill atleast 4 enemies";
        level_start_subjects [ 7] = "An agent needs assistance";
        level_start_subjects [ 8] = "Kill the rat";
        level_start_subjects [ 9] = "Kill the escaping soldiers";
        level_start_subjects [ 10] = "Enemy on the rooftops";
        level_start_subjects [ 11] = "Destroy the base";
        level_start_subjects [ 12] = "Kill the guards";
        level_start_subjects [ 13] = "Switch off the lights";
        level_start_subjects [ 14] = "Kill the Commander";
        level_start_subjects [ 15] = "Kill the switchman";
        level_start_subjects [ 16] = "Kill the traitor";
        // This entry has the same text as slot 1. Each entry is an independent literal, so editing
        // one leaves the other unchanged.
        level_start_subjects [ 17] = "Take out the Commander";
        level_start_subjects [ 18] = "Save the General";
        level_start_subjects [ 19] = "Take out the bomber";
        level_start_subjects [ 20] = "Take out the Agent";
        // Level 21 is the one objective worded as a condition rather than an order, which matches
        // the failure reason The rail road was destroyed.
        level_start_subjects [ 21] = "Rail track must be saved";
        level_start_subjects [ 22] = "Kill the Corporal";
        level_start_subjects [ 23] = "Kill the sniper";
        level_start_subjects [ 24] = "Protect the depot";
        level_start_subjects [ 25] = "Take out the General";
        level_start_subjects [ 26] = "Protect the Commander";
        level_start_subjects [ 27] = "Protect the Agent";
        level_start_subjects [ 28] = "Kill the aggressive officer";
        level_start_subjects [ 29] = "Take out the Corporal";
        level_start_subjects [ 30] = "Neutralize the assailant";
        level_start_subjects [ 31] = "Shoot the Infiltrator";
        // Repeated objectives: slots 26 and 32 share Protect the Commander, slots 33 and 35 share
        // Eliminate enemy soldiers, and slots 40 and 41 share Kill the paratroopers.
        level_start_subjects [ 32] = "Protect the Commander";
        level_start_subjects [ 33] = "Eliminate enemy soldiers";
        level_start_subjects [ 34] = "Assist Agent X";
        level_start_subjects [ 35] = "Eliminate enemy soldiers";
        level_start_subjects [ 36] = "Kill the Informant";
        level_start_subjects [ 37] = "Clear the Area";
        level_start_subjects [ 38] = "Kill the General";
        level_start_subjects [ 39] = "Kill enemy Guards";
        level_start_subjects [ 40] = "Kill the paratroopers";
        level_start_subjects [ 41] = "Kill the paratroopers";
        level_start_subjects [ 42] = "Take out the defected soldier";
        level_start_subjects [ 43] = "Take out the suspicious cadet";
        level_start_subjects [ 44] = "Shoot the spy";
        // This is the last objective; it matches a briefing about clearing the guards at an enemy
        // FOB entrance.
        level_start_subjects [ 45] = "Take out the enemies";

        #endregion


        #region description
        //level 0
		level_des_texts[0]="";

        // In slot 1 only the word Commander sits between [FF0000] and [-], so only that word
        // renders red and the rest keeps the label's normal color.
        level_des_texts [ 1] = "The [FF0000]Commander[-] will be out in the field to inspect his soldiers. Take him out before he gets back to camp.";
        level_des_texts [ 2] = "The [FF0000]Colonel[-] has been testing tanks delivered fresh to his battalion; and is returning after a long day. Make sure he takes a long rest and sleeps forever.";
        level_des_texts [ 3] = "The [FF0000]Brigadier[-] is going to be received at the army base, [FF0000]protocol[-] accompanying him. Now is a great chance to exterminate him.";
        level_des_texts [ 4] = "Be advised! Intel indicates presence of a [FF0000]double agent[-] trying to blow up the base. Keep a sharp eye and neutralize [FF0000]suspicious[-] personnel";
        // The empty [FF0000][-] pair wraps no characters, so it colors nothing. Only Himmelsman is
        // red in this briefing.
        level_des_texts [ 5] = "[FF0000]Himmelsman[-] is visiting the enemy camp to hand over the keys to the city. [FF0000][-]Do not allow him to leave at any cost!";
        // The number 4 here repeats the count in level_start_subjects[6].
        level_des_texts [ 6] = "A friendly unit has found itself under enemy fire and is taking casualties. [FF0000]Eliminate at least[-] 4 enemy soldiers.";
        level_des_texts [ 7] = "HQ has directed [FF0000]Agent X[-] to [FF0000]infiltrate an enemy encampment[-]. Assist and cover him, so he can advance into the red zone.";
        level_des_texts [ 8] = "A top military aide has been transferring vital information to enemy forces. He will be collecting his reward for being a traitor. [FF0000]A single shot on his head[-] is what he deserves.";
        level_des_texts [ 9] = "Intel indicates an act of [FF0000]sabotage about to take place[-] resulting in mass casualties. Deliver swift justice to those responsible.";
        level_des_texts [ 10] = "The [FF0000]General[-] is just leaving the city after inspecting the war effort. A call intercepted by intel agencies reveals that there is going to be an attack. [FF0000]Secure the area[-] before the chopper can leave.";
        // Here the closing [-] comes after the full stop, so the full stop is red as well.
        level_des_texts [ 11] = "Our unit has stumbled upon a [FF0000]secret ammunition depot[-] used by the enemy. [FF0000]Find a way to blow things sky high.[-]";
        level_des_texts [ 12] = "Agent X is on the move again, you need to help him cross a heavily guarded enemy position. [FF0000]Make sure he is not spotted.[-]";
        level_des_texts [ 13] = "We have encountered an enemy unit on the move in the streets. [FF0000]Take advantage of the dark[-] to take them out.";
        level_des_texts [ 14] = "The [FF0000]enemy commander[-] is visiting the hospital to attend to his wounded soldiers. Make sure that this is his last visit.";
        // The red span covers the clause about the soldier switching the track, which is the event
        // that level 15's tip and failure reason refer to.
        level_des_texts [ 15] = "A train full of food supplies is going to make a stop [FF0000]where a soldier will switch the track.[-] Make sure the track does not change, leading to derailment";
        level_des_texts [ 16] = "The enemy is fostering ties with the local politicians to help win the war. A [FF0000]traitor Senator[-] has been seen with the General. Take him out.";
        level_des_texts [ 17] = "An [FF0000]enemy commander[-] has been observed to take a daily morning walk. Take him out.";
        level_des_texts [ 18] = "Base security has alerted of a [FF0000]possible breach by an enemy agent.[-] Intel indicates the General is his target. Take him out!";
        // This briefing has two separate red spans, each closed by its own [-], with plain text
        // between them.
        level_des_texts [ 19] = "Be advised. The Base is on red alert. [FF0000]A saboteur is amidst the ranks[-] in a bid to blow up the Base. [FF0000]Protect it[-] at all costs.";
        level_des_texts [ 20] = "An [FF0000]enemy Commander is introducing a secret agent[-] to his unit who will be telling tales of his exploits. Take him out in front of everyone.";
        level_des_texts [ 21] = "After taking over the train station, securing it is our first priority. [FF0000]The enemy will try to sabotage[-] the facility, so keep your eyes peeled.";
        level_des_texts [ 22] = "A [FF0000]corporal has defected[-] to the enemy forces. An agent has identified him in a patrol unit in the city. He is patrolling in an unlit area.";
        level_des_texts [ 23] = "Sniping incidents are on the rise and we are taking casualties. [FF0000]Identify the location of the sniper[-] and take him out.";
        level_des_texts [ 24] = "We have secured an enemy depot in a raid. [FF0000]The enemy is trying to slip in a bomb[-] to try to destroy the cache. Protect it at all costs.";
        level_des_texts [ 25] = "We have lost key territory to the enemy after a long fight. The [FF0000]enemy General is flying in[-] to celebrate. Lets arrange his meeting with his maker.";
        level_des_texts [ 26] = "Casualties in the long war is fueling resentment amongst the ranks. [FF0000]The Commander has requested you[-] to personally protect him against any aggression. Keep a watchful eye.";
        level_des_texts [ 27] = "Agent X is [FF0000]about to deliver vital enemy information[-] to the base commander. Intel indicates the enemy will try to eliminate Agent X. Protect him at all costs!";
        level_des_texts [ 28] = "A corporal has been cited for holding a personal vendetta against a fellow officer. You are to watch his every move to [FF0000]make sure the situation doesn’t boil over.[-]";
        level_des_texts [ 29] = "A [FF0000]support Helicopter[-] is coming in with supplies to the Base. Intel indicates [FF0000]enemy forces will try to sabotage[-] the landing pad. Keep an eye on suspicious activities.";
        level_des_texts [ 30] = "A corporal has been disciplined for [FF0000]erratic behavior[-]. Keep a watch on his activities on the base.";
        // Level 31's briefing calls the hostage a spy. Its failure reason, The spy was killed,
        // refers to that hostage, not to the shooting target.
        level_des_texts [ 31] = "We have a situation. An [FF0000]enemy soldier[-] has just trespassed our gates and is holding a spy hostage. Shoot him swiftly!";
        level_des_texts [ 32] = "The base [FF0000]Commander[-] is delivering a farewell speech to the soldiers. Keep him safe.";
        level_des_texts [ 33] = "You have been assigned to clear [FF0000]enemy positions[-] in order for our troops to advance. Shoot stealthily to avoid being detected.";
        level_des_texts [ 34] = "[FF0000]Agent X[-] is infiltrating into an enemy base to steal important military documents. Assist him in his movements.";
        level_des_texts [ 35] = "Considering your skill, HQ has ordered you to take out security at an [FF0000]enemy train station[-] so that our forces can take over. Good luck!";
        level_des_texts [ 36] = "HQ has ordered to take out a double [FF0000]agent[-] visiting the FOB. Shoot on sight. ";
        level_des_texts [ 37] = "Enemy forces have taken over an important part of the city. You are to [FF0000]kill the guards[-] so that our forces can move in to retake the area.";
        level_des_texts [ 38] = "An [FF0000]enemy General[-]  is visiting his FOB to oversee operations. Take him out before he leaves on his [FF0000]helicopter[-]";
        level_des_texts [ 39] = "The [FF0000]enemy[-] is moving important military equipment to the FOB. Take out the [FF0000]security guards[-] on the train so that our unit can stop the train.";
        // Levels 40 and 41 have different briefings but identical objectives, tips and failure
        // reasons.
        level_des_texts [ 40] = "[FF0000]Enemy paratroopers[-] are descending on our FOB. Use your skills to fend off the enemy invasion!";
        level_des_texts [ 41] = "Enemy planners are sending [FF0000]paratroopers[-] to take over our base. Defend the FOB at all costs";
        level_des_texts [ 42] = "A cadet gone AWOL was identified at an enemy base by an [FF0000]undercover agent[-]. Take him out.";
        level_des_texts [ 43] = "Base security is on high alert after a intel notice indicating a suspected [FF0000]infiltration[-]. Keep a look out for suspicious activities";
        level_des_texts [ 44] = "A [FF0000]high profile[-] py is being escorted by a unit of men marching through the enemys’ FOB. Show that numbers cannot protect him";
        // This is the final briefing; writing a slot beyond 45 would throw, because the arrays
        // were created with 46 slots.
        level_des_texts [ 45] = "You have been selected to clear the [FF0000]enemies guarding[-] the entrance to their FOB so that our forces can march in. Good luck soldier!";

        #endregion


        #region level_fail_tips
        //level 0
        level_fail_tips[0] = "";
        
        // Each tip sits at the same index as the objective it helps with; for example, slot 13
        // advises shooting the lights for the objective Switch off the lights.
        level_fail_tips [ 1] = "Keep your eye on the Commander!";          			//level 1
        level_fail_tips [ 2] = "Keep your eyes on the Colonel.";					//level 2
        level_fail_tips [ 3] = "Wait for the Brigadier to walk with the protocol."; //level 3
        level_fail_tips [ 4] = "Look for suspicious activity";						//level 4
        level_fail_tips [ 5] = "Wait for a clear shot";								//level 5
        level_fail_tips [ 6] = "Headshots would be nice";							//level 6
        level_fail_tips [ 7] = "Shoot the guard before Agent X makes his move";		//level 7
        level_fail_tips [ 8] = "Terminate him before he returns to his vehicle";	//level 8
        level_fail_tips [ 9] = "Neutralize the corporals running away";				//level 9
        level_fail_tips [ 10] = "Beware of RPGs";									//level 10
        level_fail_tips [ 11] = "Identify explosives in the area";					//level 11
        level_fail_tips [ 12] = "Shoot the guards before Agent X is spotted";		//level 12
        level_fail_tips [ 13] = "Shoot the lights before engaging the soldiers";	//level 13
        level_fail_tips [ 14] = "Wait to get a clear shot";							//level 14
        level_fail_tips [ 15] = "Find the railroad switch";                         //level 15
        level_fail_tips [ 16] = "Wait for a clear shot";                            //level 16
        level_fail_tips [ 17] = "Wait for a clear shot";                            //level 17
        level_fail_tips [ 18] = "Look out for suspicious activity";                 //level 18
        // Tips are reused word for word across levels: 5, 16 and 17, 18 and 19, 26 to 28, 40 and
        // 41, and 42 and 43 each share one text.
        level_fail_tips [ 19] = "Look out for suspicious activity";                 //level 19
        level_fail_tips [ 20] = "Take him out before he runs away";                 //level 20
        level_fail_tips [ 21] = "Take out the double agent with the briefcase";     //level 21
        level_fail_tips [ 22] = "Take out the uneasy corporal";                     //level 22 
        level_fail_tips [ 23] = "The sniper is in the rooftops";                    //level 23 
        level_fail_tips [ 24] = "Take out the corporal with the briefcase.";        //level 24 
        level_fail_tips [ 25] = "Take out the General before he reaches the stairs"; //level 25 
        level_fail_tips [ 26] = "Take out the corporal before he makes his move";   //level 26
        level_fail_tips [ 27] = "Take out the corporal before he makes his move";   //level 27 
        level_fail_tips [ 28] = "Take out the corporal before he makes his move";   //level 28 
        level_fail_tips [ 29] = "Take out the corporal with the remote in his hand";//level 29 
        level_fail_tips [ 30] = "Terminate the soldier before he stabs the General";//level 30 
        level_fail_tips [ 31] = "Take a head-shot";                                 //level 31 
        level_fail_tips [ 32] = "Shoot the lights";                                 //level 32 
        level_fail_tips [ 33] = "Stealth is key";                                   //level 33 
        level_fail_tips [ 34] = "Shoot the lights so Agent X can pass unnoticed";   //level 34
        level_fail_tips [ 35] = "Take out the soldier when the others aren't looking"; //level 35
        level_fail_tips [ 36] = "Shoot the informant quickly";                          //level 36
        // This string uses a typographic apostrophe, as do descriptions 28 and 44. The file's
        // encoding has to keep that character, or it will display as different glyphs.
        level_fail_tips [ 37] = "The enemies can’t see behind them";                //level 37
        level_fail_tips [ 38] = "Shoot the general before he leaves";               //level 38
        level_fail_tips [ 39] = "Kill the guards on the carriages";                 //level 39
        level_fail_tips [ 40] = "Shoot the paratroopers before they touch the ground!"; //level 40
        level_fail_tips [ 41] = "Shoot the paratroopers before they touch the ground!"; //level 41
        level_fail_tips [ 42] = "Shoot the uneasy soldier";                 //level 42
        level_fail_tips [ 43] = "Shoot the uneasy soldier";                 //level 43
        level_fail_tips [ 44] = "Kill the Spy";                             //level 44
        // Levels 33 and 45 end with the same tip, Stealth is key.
        level_fail_tips [ 45] = "Stealth is key";                        //level 45
        #endregion


        #region success_subjects

        //level 0
        level_success_subjects[0] = "";

        // Banners follow a four-phrase cycle by level. For levels 1 to 30, (level − 1) mod 4 picks
        // Target eliminated!, Amazing shot!, Mission Sucessful or Extermination!, in that order.
        // For example, level 17 gives (17 − 1) mod 4 = 0, which is Target eliminated!. The values
        // are literals, not computed, so the cycle holds only as written.
        level_success_subjects [ 1] = "Target eliminated!";							//level 1
        level_success_subjects [ 2] = "Amazing shot!"; 								//level 2
        level_success_subjects [ 3] = "Mission Sucessful"; 							//level 3
        level_success_subjects [ 4] = "Extermination!"; 							//level 4
        level_success_subjects [ 5] = "Target eliminated!"; 						//level 5
        level_success_subjects [ 6] = "Amazing shot!"; 								//level 6
        level_success_subjects [ 7] = "Mission Sucessful"; 							//level 7
        level_success_subjects [ 8] = "Extermination!"; 							//level 8
        level_success_subjects [ 9] = "Target eliminated!"; 						//level 9
        level_success_subjects [ 10] = "Amazing shot!"; 							//level 10
        level_success_subjects [ 11] = "Mission Sucessful"; 						//level 11
        level_success_subjects [ 12] = "Extermination!"; 							//level 12
        level_success_subjects [ 13] = "Target eliminated!"; 						//level 13
        level_success_subjects [ 14] = "Amazing shot!"; 							//level 14
        level_success_subjects [ 15] = "Mission Sucessful"; 						//level 15
        level_success_subjects [ 16] = "Extermination!"; 							//level 16
        level_success_subjects [ 17] = "Target eliminated!"; 						//level 17
        level_success_subjects [ 18] = "Amazing shot!"; 							//level 18
        level_success_subjects [ 19] = "Mission Sucessful"; 						//level 19
        level_success_subjects [ 20] = "Extermination!"; 							//level 20
        level_success_subjects [ 21] = "Target eliminated!"; 						//level 21
        level_success_subjects [ 22] = "Amazing shot!"; 							//level 22
        level_success_subjects [ 23] = "Mission Sucessful"; 						//level 23
        level_success_subjects [ 24] = "Extermination!"; 							//level 24
        level_success_subjects [ 25] = "Target eliminated!"; 						//level 25
        level_success_subjects [ 26] = "Amazing shot!"; 							//level 26
        level_success_subjects [ 27] = "Mission Sucessful"; 						//level 27
        level_success_subjects [ 28] = "Extermination!"; 							//level 28
        level_success_subjects [ 29] = "Target eliminated!"; 						//level 29
        level_success_subjects [ 30] = "Amazing shot!"; 							//level 30
        // The cycle restarts at 31 instead of continuing on from 30, so 31 shows Target
        // eliminated!, the same as 29.
        level_success_subjects [ 31] = "Target eliminated!"; 						//level 31
        level_success_subjects [ 32] = "Amazing shot!"; 							//level 32
        level_success_subjects [ 33] = "Mission Sucessful"; 						//level 33
        level_success_subjects [ 34] = "Extermination!"; 							//level 34
        level_success_subjects [ 35] = "Target eliminated!"; 						//level 35
        level_success_subjects [ 36] = "Amazing shot!"; 							//level 36
        level_success_subjects [ 37] = "Mission Sucessful"; 						//level 37
        level_success_subjects [ 38] = "Extermination!"; 							//level 38
        level_success_subjects [ 39] = "Target eliminated!"; 						//level 39
        level_success_subjects [ 40] = "Amazing shot!"; 							//level 40
        // Slot 41 repeats slot 40's phrase. This shifts the cycle, so slots 42 to 45 show Mission
        // Sucessful, Extermination!, Target eliminated! and Amazing shot!.
        level_success_subjects [ 41] = "Amazing shot!"; 							//level 41
        level_success_subjects [ 42] = "Mission Sucessful"; 						//level 42
        level_success_subjects [ 43] = "Extermination!"; 							//level 43
        level_success_subjects [ 44] = "Target eliminated!"; 						//level 44
        level_success_subjects [ 45] = "Amazing shot!"; 							//level 45

        #endregion

        #region failed subjects
        //level 0
        level_failed_subjects[0] = "";

        // Each failure reason follows the way its objective can be lost. Kill missions use a
        // target escaping, escort missions use the protected person being killed, and stealth
        // missions use the player being spotted.
        level_failed_subjects [ 1] = "You were spotted";								//level 1
        level_failed_subjects [ 2] = "The Colonel got away!";	 						//level 2
        level_failed_subjects [ 3] = "The Brigadier got away!";							//level 3
        level_failed_subjects [ 4] = "The Base was destroyed"; 							//level 4
        level_failed_subjects [ 5] = "Himmelsman got away!";							//level 5
        level_failed_subjects [ 6] = "Your position was compromised.";					//level 6
        level_failed_subjects [ 7] = "Agent X was KIA";									//level 7
        level_failed_subjects [ 8] = "Information was breached"; 						//level 8
        level_failed_subjects [ 9] = "Your base was destroyed"; 						//level 9
        // Level 10's failure names the General's death, which matches its briefing about securing
        // the area before his chopper leaves.
        level_failed_subjects [ 10] = "General was killed in his helicopter"; 			//level 10
        level_failed_subjects [ 11] = "You were spotted"; 								//level 11
        level_failed_subjects [ 12] = "Agent X was killed"; 							//level 12
        level_failed_subjects [ 13] = "You were spotted"; 								//level 13
        level_failed_subjects [ 14] = "The Commander has escaped"; 						//level 14
        level_failed_subjects [ 15] = "The train was derailed"; 						//level 15
        level_failed_subjects [ 16] = "The Senator has escaped"; 						//level 16
        level_failed_subjects [ 17] = "The Commander has escaped"; 						//level 17
        // Level 18's objective is to save the General, so this level fails on his death, not on
        // the agent escaping.
        level_failed_subjects [ 18] = "The General was killed"; 						//level 18
        level_failed_subjects [ 19] = "The Base was destroyed"; 						//level 19
        level_failed_subjects [ 20] = "The Agent has escaped"; 							//level 20
        level_failed_subjects [ 21] = "The rail road was destroyed"; 					//level 21
        level_failed_subjects [ 22] = "You have been spotted"; 							//level 22
        level_failed_subjects [ 23] = "We have taken too many casualties!"; 			//level 23
        level_failed_subjects [ 24] = "The weapons cache was destroyed"; 				//level 24
        level_failed_subjects [ 25] = "The General has escaped!"; 						//level 25
        level_failed_subjects [ 26] = "The Commander was killed"; 						//level 26
        level_failed_subjects [ 27] = "Agent X was KIA"; 						//level 27
        level_failed_subjects [ 28] = "An officer was killed"; 						//level 28
        // Level 29's failure matches its briefing about the landing pad and its tip about the
        // corporal holding a remote.
        level_failed_subjects [ 29] = "Landing pad was destroyed"; 						//level 29
        level_failed_subjects [ 30] = "General was killed"; 							//level 30
        level_failed_subjects [ 31] = "The spy was killed"; 							//level 31
        level_failed_subjects [ 32] = "The Commander was killed"; 						//level 32
        level_failed_subjects [ 33] = "You were spotted"; 								//level 33
        level_failed_subjects [ 34] = "Agent X was killed"; 							//level 34
        level_failed_subjects [ 35] = "You were spotted"; 								//level 35
        // Levels 35 to 39 all share the failure reason You were spotted.
        level_failed_subjects [ 36] = "You were spotted"; 								//level 36
        level_failed_subjects [ 37] = "You were spotted"; 								//level 37
        level_failed_subjects [ 38] = "You were spotted"; 								//level 38
        level_failed_subjects [ 39] = "You were spotted"; 								//level 39
        level_failed_subjects [ 40] = "Paratroopers have landed"; 						//level 40
        level_failed_subjects [ 41] = "Paratroopers have landed"; 						//level 41
        level_failed_subjects [ 42] = "You were spotted"; 								//level 42
        level_failed_subjects [ 43] = "The base was destroyed"; 						//level 43
        level_failed_subjects [ 44] = "The Spy escaped"; 								//level 44
        // This is the final failure reason. Like every array here, it stops at slot 45.
        level_failed_subjects [ 45] = "You were spotted"; 								//level 45

        #endregion

    }
}
