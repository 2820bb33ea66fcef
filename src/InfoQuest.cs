/*
 * Shows the player's quest journal as an immediate-mode GUI book. A key press in Update starts
 * OpenInfosQuest, which pauses the game, copies the active quest ids from the Switches component,
 * closes other windows and sets displayed, after which OnGUI draws the book on every GUI event.
 * OnGUI lists active quests seven per page. For the selected quest it asks GetInfo for the name,
 * place, description, objectives and completion flags, or it shows decrypted notes that GetNotes
 * reads from a per-player save file. GetInfo picks English or French text from the language
 * preference and derives completion from Switches flags and Inventory contents, rebuilding the
 * shared objectives and completion arrays on every call.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;

[System.Serializable]
public class InfoQuest : MonoBehaviour
{
	// Script declaration
	private Deplacement scriptDeplacement;
	/// <summary>
	/// Fetched in Start. GetInfo uses it for flag checks, and OpenInfosQuest uses it to read and
	/// then reset the active quest list.
	/// </summary>
	private Switches Switches;
	/// <summary>
	/// Fetched in Start and queried by GetInfo for item-based completion, e.g. the mushroom,
	/// vegetable and relic quests.
	/// </summary>
	private Inventory Inventaire;
	// Inputs declaration
	private object InputC;
	// Variables declaration
	private bool displayed;
	/// <summary>
	/// Chooses the notes page over the summary page for the selected quest. Neither selecting
	/// another quest nor closing the book resets it.
	/// </summary>
	private bool notesDisplayed;
	/// <summary>
	/// A value of 1 gives French text and any other value gives English. It comes from the
	/// "Language" PlayerPrefs key, which defaults to 0.
	/// </summary>
	private int language;

	/// <summary>
	/// Quest ids copied from Switches each time the book opens. Their order fixes the order of the
	/// buttons and how they split into pages.
	/// </summary>
	public string[] activeQuests;
	/// <summary>
	/// Id of the quest whose page is shown. When it is null or empty, the right-hand page and the
	/// tabs are not drawn.
	/// </summary>
	public string selectedQuest;
	// Textures declaration
	public Texture textureLivre;
	public Texture texturePoint;
	public Texture2D[] languetteTexture; 
	public GUISkin skin;
	public Texture checkBoxOn;
	public Texture checkBoxOff;
	/// <summary>
	/// Zero-based page of the quest list. It is public and is not reset on opening, so the book
	/// reopens on the last page viewed.
	/// </summary>
	public int pageEnCours;

	/// <summary>
	/// Shared buffer that GetInfo overwrites on every "Objectifs" request. A caller holds the
	/// returned array only until the next such call.
	/// </summary>
	private string[] objectifs;
	/// <summary>
	/// Shared buffer that GetInfo overwrites on every "Acomplissement" request. Entries left
	/// unassigned stay false, so the checkbox shows unticked.
	/// </summary>
	private bool[] acomplissement;
	/// <summary>
	/// Decrypted lines of the selected quest's journal file, one entry per line. GetNotes replaces
	/// the whole array on each call.
	/// </summary>
	private UnityScript.Lang.Array notes;
	/// <summary>
	/// Header label for the place line. GetLanguage sets it, and it stays null until the first time
	/// the book opens.
	/// </summary>
	private string sARendreA;
	private string sAFaire;


	// Initialisation
	public void  Start (){
		// Components are looked up once here. InputC and Switches are looked up by string name,
		// the others by type.
		scriptDeplacement = (Deplacement) GetComponent(typeof(Deplacement));
		InputC = GetComponent("InputC");
		Switches = (Switches) GetComponent("Switches");
		Inventaire = (Inventory) GetComponent(typeof(Inventory));
		// Read before GetNotes because the language picks the FR or EN journal folder.
		language = PlayerPrefs.GetInt("Language", 0);
		
		// Preloads the notes for this one quest. GetNotes needs a StatsPlayer component on the
		// same object for the player name.
		GetNotes("edgarAlanPoe");
	}
	
	// Enable or disable the window
	public void  Update (){
		// Retried every frame until an InputC component exists, so the book key only works from
		// the first frame the component is found.
		if(InputC == null)
			InputC = GetComponent("InputC");
		// Input slot 7 toggles the book both ways, and both opening and closing require canMove to
		// be true.
		if(InputC != null && ((global::InputC) InputC).isInputDown[7] && scriptDeplacement.canMove)
		{
			// Re-read on every toggle so the labels and GetInfo text follow a language change made
			// while the book was closed.
			language = PlayerPrefs.GetInt("Language", 0);
			GetLanguage();
			// Started as a coroutine because closing waits 0.1 s before unpausing.
			StartCoroutine(OpenInfosQuest());
		}
	}

	/// <summary>
	/// Sets the two localised headers drawn by OnGUI. Update calls it before every toggle.
	/// </summary>
	public void GetLanguage()
	{
		if(language == 1)
		{
			sARendreA = "A rendre à :";
			sAFaire = "A faire :";
		}
		else
		{
			sARendreA = "Return to : ";
			sAFaire = "To do :" ;
		}
	}
	/// <summary>
	/// Dispatches first on the quest id, then on type: "Name", "Description" and "Lieu" return a
	/// string, "Objectifs" returns a string[] and "Acomplissement" returns a bool[]. Callers cast
	/// with as. An unknown quest or type falls through to null. For a given quest and game state,
	/// the completion array must be at least as long as the objectives array, because OnGUI reads
	/// it by objective index.
	/// </summary>
	public object GetInfo(string quest, string type)
	{
		string sBuf;
		
		// The language is refreshed only while the book is closed. While it is open, the value
		// read by Update at opening stays fixed even if the preference changes.
		if(displayed == false)
			language = PlayerPrefs.GetInt("Language", 0);
		
		// Get active quests
		if(quest == "tuerInstructeur")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "(Principale) Vengeance";
				else
					return "(Main) Revenge";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Mon instructeur a assassiné mes parents.\n";

					// Once "pisteDuDirecteur" is set, the description points to Syl instead of
					// ending with the vow line.
					if(Switches.HasSwitch("pisteDuDirecteur"))
						sBuf += "Un ami de l'Instructeur, habitant à Syl, pourrait m'aider...\n";
					else
					{
						sBuf += "\n";
						sBuf += "Je vais les venger !";
					}
				}
				else
				{
					sBuf = "My instructor murdered my parents.\n";
					
					if(Switches.HasSwitch("pisteDuDirecteur"))
						sBuf += "A friend of the Instructor, living in Syl, could help me...\n";
					else
					{
						sBuf += "\n";
						sBuf += "I'll avenge them !\n";
					}
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Inconnu";
				else
					return "Unknown";
			}
			else if(type == "Objectifs")
			{
				if(language == 1)
				{
					// The same switch grows the list from 2 to 3 entries, with the talk-to-Polter
					// step placed first.
					if(Switches.HasSwitch("pisteDuDirecteur") == false)
					{
						objectifs = new string[2];
						objectifs[0] = "Trouver l\'Instructeur";
						objectifs[1] = "Se venger";
					}
					else
					{
						objectifs = new string[3];
						objectifs[0] = "Parler à Hairy Polter";
						objectifs[1] = "Trouver l\'Instructeur";
						objectifs[2] = "Se venger";
					}
				}
				else
				{
					if(Switches.HasSwitch("pisteDuDirecteur") == false)
					{
						objectifs = new string[2];
						objectifs[0] = "Find the Instructor";
						objectifs[1] = "Take revenge";
					}
					else
					{
						objectifs = new string[3];
						objectifs[0] = "Speak to Hairy Polter";
						objectifs[1] = "Find the Instructor";
						objectifs[2] = "Take revenge";
					}
				}
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				// Sized to match the objectives count for the same switch state. No entry is ever
				// assigned, so every box stays unticked.
				if(Switches.HasSwitch("pisteDuDirecteur") == false)
					acomplissement = new bool[2];
				else
					acomplissement = new bool[3];
				
				return acomplissement;
			}
		}
		else if(quest == "qPortailArcher")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "(Principale) Facile !";
				else 
					return "(Main) Piece of Cake";
			}
			else if(type == "Description")
			{
				// "portailDebutArcherPrit" selects the second stage of this quest's text, and the
				// objective below uses the same switch.
				if(Switches.HasSwitch("portailDebutArcherPrit") == false)
				{
					if(language == 1)
					{
						sBuf = "On a découvert un artefact magique dans le donjon du château.\n";
						sBuf += "\n";
						sBuf += "Je dois y planter une dague pour le détruire.";
					}
					else
					{
						sBuf = "We dicovered a magical artefact in the castle's dungeon.\n";
						sBuf += "\n";
						sBuf += "I must stab it to destroy it.\n";
					}
				}
				else if(language == 1)
				{
					sBuf = "On a découvert un artefact magique dans le donjon du chateau.\n";
					sBuf += "\n";
					sBuf += "C'était un téléporteur...\n";
				}
				else
				{
					sBuf = "We dicovered a magical artefact in the castle's dungeon.\n";
					sBuf += "\n";
					sBuf += "It was a teleporter...\n";
				}
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Inconnu";
				else
					return "Unknown";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];

				if(Switches.HasSwitch("portailDebutArcherPrit") == false)
				{
					if(language == 1)
						objectifs[0] = "Se placer sur l'artefact";
					else
						objectifs[0] = "Get on the artefact";
				}
				else if(language == 1)
					objectifs[0] = "Trouver une sortie";
				else
					objectifs[0] = "Find an exit";

				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				// Single entry that is never set, so this objective always shows unticked.
				acomplissement = new bool[1];
				
				return acomplissement;
			}
		}
		else if(quest == "tuerInstructeurArcher")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "(Principale) Vengeance";
				else
					return "(Main) Revenge";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Un mage noir a assassiné mes parents.\n";
					sBuf += "\n";
					sBuf += "Je dois les venger !\n";
				}
				else
				{
					sBuf = "A black mage assasinated my parents.\n";
					sBuf += "\n";
					sBuf += "I must avenge them !\n";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Inconnu";
				else
					return "Unknown";
			}
			else if(type == "Objectifs")
			{
				if(language == 1)
				{
					objectifs = new string[2];
					objectifs[0] = "Trouver le mage";
					objectifs[1] = "Se venger";
				}
				else
				{
					objectifs = new string[2];
					objectifs[0] = "Find the mage";
					objectifs[1] = "Take revenge";
				}
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				// Two entries matching the two objectives, never set, so both stay unticked.
				acomplissement = new bool[2];
				
				return acomplissement;
			}
		}
		// Syl
		else if(quest == "findHairyPolter")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "(Principale) Hairy Polter";
				else
					return "(Main) Hairy Polter";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Un mage du nom d'Hairy Polter pourrait m'aider a trouver l'Instructeur.\n";
					sBuf += "Je devrais lui parler.\n";
				}
				else
				{
					sBuf = "A mage named Hairy Polter could help me to find the Instructor.\n";
					sBuf += "I should speak with him.\n";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
				return "Syl";
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Parler à Hairy Polter";
				else
					objectifs[0] = "Speak with Polter at Syl";

				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				// Never set, so the one objective stays unticked.
				acomplissement = new bool[1];
				
				return acomplissement;
			}
		}
		// Académie
		else if(quest == "mauvaiseHerbe")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Mauvaise herbe";
				else
					return "Weeds";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Une expérience en botanique a mal tournée. ";
					sBuf += "La créature en résultant se cache dans la forêt.\n";
					sBuf += "Elle a déja tué et est dangereuse ! Je dois la tuer !";
				}
				else
				{
					sBuf = "A botanical experience has gone wrong. ";
					sBuf += "The resulting creature lurks in the forest.\n";
					sBuf += "It has already killed and is dangerous ! I have to kill it !";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Académie de Magie";
				else
					return "Academy of Magic";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];

				if(language == 1)
					objectifs[0] = "Créature tuée";
				else
					objectifs[0] = "Creature killed";

				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// Ticked once the "mauvaiseHerbeKilled" switch exists.
				acomplissement[0] = Switches.HasSwitch("mauvaiseHerbeKilled");
				
				return acomplissement;
			}
		}
		else if(quest == "cueilletteChampis")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Cueillette aux champignons";
				else
					return "Mycology";
			}
			else if(type == "Description")
			{
				if(language == 1)
					sBuf = "Guilbert, le botaniste de l'Académie m'a demandé des champignons. Un seul devrait faire l'affaire.";
				else
					sBuf = "Guilbert, the Academy's botanist asked me some mushrooms. Only one should be fine.";
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Académie de Magie";
				else
					return "Academy of Magic";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Champignon";
				else
					objectifs[0] = "Mushroom";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// Any one of the three mushroom items ticks the objective, matching the
				// description's one-mushroom requirement.
				acomplissement[0] = (Inventaire.Possede("champignonBleu") || Inventaire.Possede("champignonRouge") || Inventaire.Possede("champignonJaune"));
				
				return acomplissement;
			}
		}
		else if(quest == "breakingBad")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Mauvaise graine";
				else
					return "Breaking Bad";
			}
			else if(type == "Description")
			{
				if(language == 1)
					sBuf = "Guilbert, le botaniste de l'Académie m'a demandé de préparer une potion, avec la table d'alchimie de sa serre.";
				else
					sBuf = "Guilbert, the Academy's botanist asked me to prepare a potion with the Alchimist Stand in his greenhouse.";
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Académie de Magie";
				else
					return "Academy of Magic";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Potion préparée";
				else
					objectifs[0] = "Potion prepared";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// Ticked once the "potionsPreparees" switch exists.
				acomplissement[0] = Switches.HasSwitch("potionsPreparees");
				
				return acomplissement;
			}
		}
		else if(quest == "edgarAlanPoe")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Conte grotte-esque";
				else
					return "The Unparalleled Adventure";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Les deux frères d'Edgar sont partis combattre un ours, à l'est de Tyluri.\n\n";
					sBuf += "Apparement tout ne s'est pas déroulé comme prévu.";
				}
				else
				{
					sBuf = "Both Edgar's brothers went to fight a bear, east of Tyluri.\n\n";
					sBuf += "Apparently things did not go as planned.";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				return "Tyluri";
			}
			else if(type == "Objectifs")
			{
				// With "queteParPoe" set, only the Alan objective is listed. Otherwise both
				// brothers are listed.
				if(Switches.HasSwitch("queteParPoe") == false)
					objectifs = new string[2];
				else
					objectifs = new string[1];
				
				if(language == 1)
				{
					objectifs[0] = "Alan retrouvé";

					if(Switches.HasSwitch("queteParPoe") == false)
						objectifs[1] = "Poe retrouvé";
				}
				else
				{
					objectifs[0] = "Alan found";
					
					if(Switches.HasSwitch("queteParPoe") == false)
						objectifs[1] = "Poe found";
				}
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				// Always two entries. When only one objective is listed, OnGUI loops over
				// objectives only, so the Poe flag in entry 1 is computed but not drawn.
				acomplissement = new bool[2];
				// Either outcome for Alan, alive or dead, completes the first objective.
				acomplissement[0] = (Switches.HasSwitch("alanVivantFind") || Switches.HasSwitch("alanMortFind"));
				acomplissement[1] = Switches.HasSwitch("poeFind");
				
				return acomplissement;
			}
		}
		else if(quest == "oursToujours")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Ours toujours";
				else
					return "Nothing's unbearable";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Un ours terrifie Tyluri et ses alentours.\n\n";
					sBuf += "Il traine probablement dans la grotte à l'Est de Tyluri.\n\n";
					sBuf += "Je dois le tuer !";
				}
				else
				{
					sBuf = "A bear terrifies Tyluri and its surroundings.\n\n";
					sBuf += "He probably wander around Tyluri's cave, at the east.\n\n";
					sBuf += "I have to kill it !";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				return "Tyluri";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Ours tué";
				else
					objectifs[0] = "Bear killed";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// Ticked by the "creatureKilled" switch.
				acomplissement[0] = Switches.HasSwitch("creatureKilled");
				
				return acomplissement;
			}
		}
		else if(quest == "bertieLove")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Ils vécurent heureux...";
				else
					return "..and they lived happily ever after";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Bertie \"m'a confié\" une lettre pour un homme qu'elle a rencontré au magasin de Valara.\n\n";
					sBuf += "Je dois le trouver et lui remettre la lettre d'amour.";
				}
				else
				{
					sBuf = "Bertie \"gave\" me a letter for a man she met at the shop, in Valara.\n\n";
					sBuf += "I need to find him to give him the love letter.";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				return "Tyluri";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Enquêter à Valara";
				else
					objectifs[0] = "Investigate at Valara";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// Ticked once the "infoLieuAmoureuxBertie" switch exists.
				acomplissement[0] = Switches.HasSwitch("infoLieuAmoureuxBertie");
				
				return acomplissement;
			}
		}
		else if(quest == "fleursSaly")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Des fleurs pour Saly Enger";
				else
					return "Pushing Daisies";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Le marchand de Valara m'a demandé de porter des fleurs sur la tombe de sa femme.\n";
					sBuf += "Elle s'appellait Saly Enger.";
				}
				else
				{
					sBuf = "The shopkeeper of Valara asked me to bring flowers on his dead wife's grave.\n";
					sBuf += "Her name was Saly Enger.";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				return "Valara";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Déposer les fleurs";
				else
					objectifs[0] = "Leave the flowers";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// The switch name contains an accented character, so it must match exactly where
				// the switch is set.
				acomplissement[0] = Switches.HasSwitch("fleursPortées");
				
				return acomplissement;
			}
		}
		//Ile de Horn
		else if(quest == "cultureHorn")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Un bon potager";
				else
					return "A good garden";
			}
			else if(type == "Description")
			{
				// The quest has two stages split on "legumesHornValidés": gather the vegetables,
				// then deliver them.
				if(Switches.HasSwitch("legumesHornValidés") == false)
				{
					if(language == 1)
						sBuf = "Je dois récolter des légumes pour John, le fermier de l'île de Horn.";
					else
						sBuf = "I have to harvest vegetables for John, the farmer of Horn Island.";
				}
				else
				{
					if(language == 1)
						sBuf = "Je dois apporter les légumes aux cuisines du chateau.";
					else
						sBuf = "I have to bring the vegetables to the castle's kitchen.";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Ile de Horn";
				else
					return "Horn's Island";
			}
			else if(type == "Objectifs")
			{
				if(Switches.HasSwitch("legumesHornValidés") == false)
				{
					// The first stage lists one objective per vegetable, each needing five.
					objectifs = new string[2];

					if(language == 1)
					{
						objectifs[0] = "Tomates (5)";
						objectifs[1] = "Carottes (5)";
					}
					else
					{
						objectifs[0] = "Tomatoes (5)";
						objectifs[1] = "Carrots (5)";
					}
				}
				else
				{
					objectifs = new string[1];

					if(language == 1)
						objectifs[0] = "Légumes apportés";
					else
						objectifs[0] = "Vegetabled delivered";
				}
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				// First stage: each box is ticked by the two-argument Possede call with a count of
				// 5. Second stage: a single entry that is never set.
				if(Switches.HasSwitch("legumesHornValidés") == false)
				{
					acomplissement = new bool[2];
					// Index 0 pairs with the tomato objective and index 1 with the carrot
					// objective, in the same order as the objectives array.
					acomplissement[0] = Inventaire.Possede("tomate", 5);
					acomplissement[1] = Inventaire.Possede("carotte", 5);
				}
				else
					acomplissement = new bool[1];
				
				return acomplissement;
			}
		}
		else if(quest == "reineHorn")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "La reine du pouvoir";
				else
					return "The Myrne saves the queen";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Je dois enquêter sur la disparition de la reine de Horn.\n";
					sBuf += "...Elle a disparu il y a un an ou deux.";
				}
				else
				{
					sBuf = "I have to find what happened to the queen of Horn.\n";
					sBuf += "...She disappeared one or two years ago.";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Ile de Horn";
				else
					return "Horn's Island";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Retrouver la reine";
				else
					objectifs[0] = "Find the queen";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				// Never set, so the objective stays unticked.
				acomplissement = new bool[1];

				return acomplissement;
			}
		}
		else if(quest == "serrurierHorn")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "La clé de la réussite";
				else
					return "The key to the success";
			}
			else if(type == "Description")
			{
				if(language == 1)
					sBuf = "Afin de récupérer la clé de la chambre du roi de Horn, " +
						"je dois d'abord faire fermer boutique à un serrurier, " +
						"près du Temple de Tork.";
				else
					sBuf = "To get a key for the king's bedroom at Horn," +
						"I first have to shut down a locksmith shop, located near the Temple of Tork.";
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Ile de Horn";
				else
					return "Horn's Island";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Boutique fermée";
				else
					objectifs[0] = "Shut down shop";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				// Never set, so the objective stays unticked.
				acomplissement = new bool[1];

				return acomplissement;
			}
		}
		//Valara
		else if(quest == "tombeMageValara")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "La tombe sans nom";
				else
					return "The nameless grave";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "J'ai découvert une petite tombe isolée au Nord-Est de Valara.\n";
					sBuf += "La végétation y est morte et l'herbe autour semble avoir brûlé.";
				}
				else
				{
					sBuf = "I discovered an isolated small tomb at the northeast of Valara.\n";
					sBuf += "The surrounding vegetation is dead and the grass around seems to have burned.";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Valara";
				else
					return "Valara";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Mystère résolu";
				else
					objectifs[0] = "Mystery solved";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				// Never set, so the objective stays unticked.
				acomplissement = new bool[1];
				
				return acomplissement;
			}
		}
		//Templed de Tork
		else if(quest == "traireMoutmouts")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Traite de bavardage";
				else
					return "Milking Way";
			}
			else if(type == "Description")
			{
				if(language == 1)
					sBuf = "Je dois traire des moutmouts pour aider Helene au Temple.";
				else
					sBuf = "I have to milk some moutmouts to help Helene at the Temple.";
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Temple de Tork";
				else
					return "Tork's Temple";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Seaux de lait (3)";
				else
					objectifs[0] = "Buckets of milk (3)";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// A single-argument check, so holding any "seauLait" ticks the box.
				acomplissement[0] = Inventaire.Possede("seauLait");
				
				return acomplissement;
			}
		}
		
		else if(quest == "maitreLoge")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Visite mortuaire";
				else
					return "Six feet under";
			}
			else if(type == "Description")
			{
				if(language == 1)
					sBuf = "Je dois retrouver le testament de Maitre Loge, dans la crypte.";
				else
					sBuf = "I have to retrieve the testament of Master Lodge, in the crypt.";
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Temple de Tork";
				else
					return "Tork's Temple";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[2];

				if(language == 1)
				{
					objectifs[0] = "Testament retrouvé";
					objectifs[1] = "Testament lu";
				}
				else
				{
					objectifs[0] = "Testament found";
					objectifs[1] = "Testament read";
				}
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[2];
				// Two independent switches, so the "read" box can be ticked even while the "found"
				// box is not.
				acomplissement[0] = Switches.HasSwitch("testamentMaitreLogeTrouve");
				acomplissement[1] = Switches.HasSwitch("testamentMaitreLogeLu");
				
				return acomplissement;
			}
		}
		//Graveyard Syl
		else if(quest == "leBoucher")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Le Boucher";
				else
					return "The Butcher";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Un homme devant la crypte de Syl m'a demandé de tuer le Boucher et de ramener sa cervelle.\n";
					sBuf += "Qu'est-ce qu'un boucher fait dans une crypte ?!";
				}
				else
				{
					sBuf = "A wounded man, in front of the crypt in Syl's Cemetery, asked me to kill the Butcher and bring back his brain.\n";
					sBuf += "What the hell is a butcher doing into a crypt?!";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Cimetière de Syl";
				else
					return "Syl's Cemetery";
			}
			else if(type == "Objectifs")
			{
				// Once "cervelleBoucherPrepa" is held, the two steps collapse into one entry. The
				// branch below uses the same test so the two arrays keep matching lengths.
				if(Inventaire.Possede("cervelleBoucherPrepa"))
				{
					objectifs = new string[1];

					if(language == 1)
						objectifs[0] = "Cervelle récupérée";
					else
						objectifs[0] = "Brain get";
				}
				else
				{
					objectifs = new string[2];

					if(language == 1)
					{
						objectifs[0] = "Boucher tué";
						objectifs[1] = "Cervelle récupérée";
					}
					else
					{
						objectifs[0] = "Butcher killed";
						objectifs[1] = "Brain get";
					}
				}
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				if(Inventaire.Possede("cervelleBoucherPrepa"))
				{
					acomplissement = new bool[1];
					// The same test that chose this branch, so this entry is always true here.
					acomplissement[0] = Inventaire.Possede("cervelleBoucherPrepa");
				}
				else
				{
					acomplissement = new bool[2];
					// Kill is read from a switch and the brain from the "cervelleBoucherBurned"
					// item, which is a different item from the one checked above.
					acomplissement[0] = Switches.HasSwitch("butcherKilled");
					acomplissement[1] = Inventaire.Possede("cervelleBoucherBurned");
				}
				
				return acomplissement;
			}
		}
		//Jimmy History
		else if(quest == "jimmyStory")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Il s'appellait Jimmy";
				else
					return "His name was Jimmy";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Un certain Jimmy semble avoir trouvé une fin tragique il y a deux jours dans les bois de l'Académie.\n";
					sBuf += "Cela implique des haricots vraisemblablement...\n";
				}
				else
				{
					sBuf = "A boy called Jimmy seems to have found a tragic end, two days ago in the Academy's forest.\n";
					sBuf += "It seems to imply beans...\n";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Académie de Magie";
				else
					return "Academy of Magic";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Découvrir la vérité";
				else
					objectifs[0] = "Discover the truth";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// Ticked once the "jimmyTruthDiscovered" switch exists.
				acomplissement[0] = Switches.HasSwitch("jimmyTruthDiscovered");
				
				return acomplissement;
			}
		}
		//Cat / Rat Campus
		else if(quest == "ratAcademie")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Ratatouille";
				else
					return "Have you meat my rat?";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Un rat se promène dans la réserve de l'Académie, au sous-sol.\n";
					sBuf += "Je dois le tuer.\n";
				}
				else
				{
					sBuf = "A rat stand in the reserve of the Academy, in the basement.\n";
					sBuf += "I have to kill him.\n";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Académie de Magie";
				else
					return "Academy of Magic";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Rat tué";
				else
					objectifs[0] = "Rat killed";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// Ticked once the "ratCuisineAcadKilled" switch exists.
				acomplissement[0] = Switches.HasSwitch("ratCuisineAcadKilled");
				
				return acomplissement;
			}
		}
		//Prison
		else if(quest == "prisonWLB")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Philas Delfia";
				else
					return "Philas Delfia";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Je dois libérer Philas.\n\n";
					sBuf += "J'imagine que c'est le cadavre enchainé dans la pièce principale...\n\n";
					sBuf += "Les esprits font toujours des requêtes du genre :/\n";
				}
				else
				{
					sBuf = "I have to free Philas.\n\n";
					sBuf += "I guess it's the chained corpse in the main room...\n\n";
					sBuf += "Spirits always make such requests :/\n";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Prison";
				else
					return "Prison";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];

				if(language == 1)
					objectifs[0] = "Philas libéré";
				else
					objectifs[0] = "Philas freed";

				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// Ticked once the "prisonierWLBVaincu" switch exists.
				acomplissement[0] = Switches.HasSwitch("prisonierWLBVaincu");
				
				return acomplissement;
			}
		}
		//Namok Isle
		else if(quest == "mainWLB")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Derrière les Apparences";
				else
					return "What Lies Beneath";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Ils m'ont enlevé Flufinette...\n";
					sBuf += "Je vais prendre leur vie !\n";
				}
				else
				{
					sBuf = "They took my Flufinette.\n";
					sBuf += "I'll take their lives !\n";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Ile de Namok";
				else
					return "Namok Isle";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Des trucs";
				else
					objectifs[0] = "Stuff";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// Ticked once the "bossFinWLB" switch exists.
				acomplissement[0] = Switches.HasSwitch("bossFinWLB");
				
				return acomplissement;
			}
		}//Fontaine de jouvance Académie
		else if(quest == "fontaineJouvance")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "La Fontaine de Jouvance";
				else
					return "The Fountain of Youth";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "J'ai désormais les dons nécessaire pour utiliser les Fontaines de Jouvance.\n";
					sBuf += "Peut-être même y survivrai-je...\n";
				}
				else
				{
					sBuf = "I now have the gifts necessary to use the Fountains of Youth.\n";
					sBuf += "Maybe I'll survive my first try...\n";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Académie de Magie";
				else
					return "Academy of Magic";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Entrer dans la Fontaine";
				else
					objectifs[0] = "Enter the Fountain";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// Ticked once the "fontaineJouvanceAcademie" switch exists.
				acomplissement[0] = Switches.HasSwitch("fontaineJouvanceAcademie");
				
				return acomplissement;
			}
		}
		//Archéologue
		else if(quest == "chatArcheologue")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Le chat de l'archéologue";
				else
					return "The archaeologist's cat";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Un archéologue cherche quelqu'un pour un travail bien payé. Pour prouver ma valeur, je dois d'abord retrouver son chat.\n";
					sBuf += "Il est roux et doit se planquer quelque part en ville.";
				}
				else
				{
					sBuf = "An archaeologist is looking for someone for a well-paid job. To prove my worth, I must first find his cat.\n";
					sBuf += "It is ginger and must be hiding somewhere in town.";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Archéologue";
				else
					return "The archaeologist";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Chat retrouvé";
				else
					objectifs[0] = "Cat found";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// The cat is tracked as an inventory item rather than a switch.
				acomplissement[0] = Inventaire.Possede("chatArcheologue");
				
				return acomplissement;
			}
		}
		else if(quest == "reliquePerdue1")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Reliques perdues : la Coiffe de Tork";
				else
					return "Lost relics: Tork's Headdress";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "L'archéologue cherche 3 reliques et saura me payer grassement.\n";
					sBuf += "La Coiffe de Tork renfermerait une partie de son pouvoir. Elle se trouverait au Temple de Tork, au nord, après le cimetière de Syl.";
				}
				else
				{
					sBuf = "The archaeologist is looking for 3 relics and will pay me handsomely.\n";
					sBuf += "Tork's Headdress is said to hold part of his power. It should be in Tork's Temple, to the north, past Syl's Cemetery.";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Archéologue";
				else
					return "The archaeologist";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Coiffe de Tork";
				else
					objectifs[0] = "Tork's Headdress";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// Ticked while the "coiffeTork" item is held.
				acomplissement[0] = Inventaire.Possede("coiffeTork");
				
				return acomplissement;
			}
		}
		else if(quest == "reliquePerdue2")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Reliques perdues : les Eclats de Myrne";
				else
					return "Lost relics: the Myrne Shards";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "L'archéologue cherche 3 reliques et saura me payer grassement.\n";
					sBuf += "Les Deux Eclats de Myrne ont été aperçus pour la dernière fois à l'Académie des Mages, mais ils n'y sont plus.";
				}
				else
				{
					sBuf = "The archaeologist is looking for 3 relics and will pay me handsomely.\n";
					sBuf += "The Two Shards of Myrne were last seen at the Academy of Magic, but they are not there anymore.";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Archéologue";
				else
					return "The archaeologist";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[2];
				
				if(language == 1)
				{
					objectifs[0] = "Premier éclat de Myrne";
					objectifs[1] = "Second éclat de Myrne";
				}
				else
				{
					objectifs[0] = "First Myrne shard";
					objectifs[1] = "Second Myrne shard";
				}
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[2];
				// Each shard is a separate item and ticks its own row.
				acomplissement[0] = Inventaire.Possede("eclatMyrne1");
				acomplissement[1] = Inventaire.Possede("eclatMyrne2");
				
				return acomplissement;
			}
		}
		else if(quest == "reliquePerdue3")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "Reliques perdues : le Sceptre d'Autocar";
				else
					return "Lost relics: Autocar's Sceptre";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "L'archéologue cherche 3 reliques et saura me payer grassement.\n";
					sBuf += "Le Sceptre d'Autocar est un artefact bizarre qu'on dit venu d'un autre univers. Personne ne sait où le trouver.";
				}
				else
				{
					sBuf = "The archaeologist is looking for 3 relics and will pay me handsomely.\n";
					sBuf += "Autocar's Sceptre is a strange artefact said to come from another universe. Nobody knows where to find it.";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Archéologue";
				else
					return "The archaeologist";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Sceptre d'Autocar";
				else
					objectifs[0] = "Autocar's Sceptre";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// Ticked while the "sceptreAutocar" item is held.
				acomplissement[0] = Inventaire.Possede("sceptreAutocar");
				
				return acomplissement;
			}
		}
		//Camp des bandits
		else if(quest == "ceintureCubert")
		{
			if(type == "Name")
			{
				if(language == 1)
					return "La ceinture de Cubert";
				else
					return "Cubert's belt";
			}
			else if(type == "Description")
			{
				if(language == 1)
				{
					sBuf = "Marcus, le chef des bandits, me donnera un laissez-passer pour Syl si je lui ramène la ceinture de Cubert.\n";
					sBuf += "Ce garde repose dans l'aile des gardes de la crypte du cimetière de Syl.";
				}
				else
				{
					sBuf = "Marcus, the bandits' chief, will give me a pass for Syl if I bring him Cubert's belt.\n";
					sBuf += "This guard lies in the guards' wing of the crypt, in Syl's Cemetery.";
				}
				
				return sBuf;
			}
			else if(type == "Lieu")
			{
				if(language == 1)
					return "Camp des bandits";
				else
					return "Bandits' camp";
			}
			else if(type == "Objectifs")
			{
				objectifs = new string[1];
				
				if(language == 1)
					objectifs[0] = "Ceinture de Cubert";
				else
					objectifs[0] = "Cubert's belt";
				
				return objectifs;
			}
			else if(type == "Acomplissement")
			{
				acomplissement = new bool[1];
				// Ticked while the "ceintureCubert" item is held.
				acomplissement[0] = Inventaire.Possede("ceintureCubert");
				
				return acomplissement;
			}
		}

		// Also reached when the quest is known but the type string matches none of the five
		// branches.
		return null;
	}

	/// <summary>
	/// Unity can call OnGUI several times per frame, once per GUI event, so each GetInfo lookup
	/// below also repeats per event. Drawing inside BeginGroup makes the coordinates relative to
	/// the book's top-left corner. Skin colours and sizes changed here are shared with other GUI
	/// code, so they are put back before the method returns.
	/// </summary>
	public void OnGUI()
	{
		if(displayed)
		{
			// Assigned on every call because GUI.skin is global and other scripts may set it
			// between events.
			GUI.skin = skin;
		
			// Textures dimensions
			int iLargeurLivre = 880;
			int iHauteurLivre = 880;
			
			// Textures position
			float fPositionGaucheLivre = Screen.width / 2 - iLargeurLivre / 2;
			// Screen.width / 2 is integer division before the float conversion. For a 1920x1080
			// screen the book sits at left 960 - 440 = 520 and top 540 - 440 = 100. A screen
			// smaller than 880 pixels gives a negative offset.
			float fPositionHautLivre = Screen.height / 2 - iHauteurLivre / 2;
			
			// Constantes
			int iXQuestActive = 87;
			int iXPresentationQuest = 520;
			// The second column sits 40 pixels left of the headings, at x 480.
			int iXSeconddPresentationQuest = iXPresentationQuest - 40;
			int iLargeurQuestActive = 330;
			int iHauteurQuestActive = 50;
			
			// Memorisation des couleurs par défaut
			Color colorBaseUILabel = GUI.skin.label.normal.textColor;
			Color colorBaseUIButton = GUI.skin.button.normal.textColor;
			// Captured so the label size can be restored after the notes page sets it to 19.
			int fontSize = GUI.skin.label.fontSize;
			// Button font size is reset to this fixed 22, not to whatever size the skin had
			// before.
			int normalFontSize = 22;
			
			// Pagination des QuetesA
			int nombreParPage = 7;
			// Limit for the Next button, the last page's index: 14 quests give 13 / 7 = 1, so Next
			// is shown on page 0 only. With 7 quests or fewer it is 0 and Next never appears.
			int nombreDePage = (activeQuests.Length - 1) / nombreParPage; ;
			// Palette de couleurs
			Color32[] arrayCouleur = new Color32[3];
			// Index 0 is used for headings, 1 for body text and quest names, and 2 for tab labels.
			arrayCouleur[0] = new Color32(149, 37, 37, 255); //Rouge
			arrayCouleur[1] = new Color32(66, 108, 165, 255); //Bleu
			arrayCouleur[2] = new Color32(255, 255, 255, 255); //Blanc
	
			// Livre
			GUI.BeginGroup(new Rect(fPositionGaucheLivre ,fPositionHautLivre, iLargeurLivre, iHauteurLivre));
			
			// Background
			GUI.Box (new Rect(0, 0, iLargeurLivre, iHauteurLivre), textureLivre);
	
			// Pagination
			GUI.skin.button.fontSize = 15;
			// Both labels are always replaced below, so the null start values are never drawn.
			string btPrecedente = null;
			string btSuivante = null;
			if(language == 1)
			{
				btSuivante = "Suivante";
				btPrecedente = "Précédante";
			}
			else
			{
				btSuivante = "Next";
				btPrecedente= "Previous";
			}
			
			// The && short-circuit skips GUI.Button entirely on page 0, so no Previous button is
			// drawn or clickable there. Both buttons sit at y 880 - 250 = 630 inside the book.
			if(pageEnCours > 0 && GUI.Button (new Rect(100, iHauteurLivre - 250, 100, 54), btPrecedente))
			{
				pageEnCours--;
				// Requires an AudioPlayer component on the same object.
				GetComponent<AudioPlayer>().PlaySound("Paper");
			}
			
			if(pageEnCours < nombreDePage && GUI.Button (new Rect(310, iHauteurLivre - 250, 100, 54), btSuivante))
			{
				pageEnCours++;
				GetComponent<AudioPlayer>().PlaySound("Paper");
			}
	
			// Reset default size
			GUI.skin.button.fontSize = normalFontSize;
	
			// Quêtes actives
			GUI.skin.button.normal.textColor = arrayCouleur[1];
			// Only indices in the current page's range are drawn. With page 1, indices 7 to 13
			// appear, and index 9 is drawn in row 2 at y 260 + 50 * 2 = 360.
			for(int index = 0; index < activeQuests.Length; index++)
			{
				if(index < nombreParPage * (pageEnCours +1) && index >= nombreParPage * (pageEnCours))
				{
					// Marks the selected quest with a 5x5 dot 30 pixels below its row's top.
					if(activeQuests[index] == selectedQuest)
						GUI.DrawTexture (new Rect(iXQuestActive, 290 + 50 * (index - nombreParPage * (pageEnCours)), 5, 5), texturePoint);
					// Each button's caption is the quest's "Name". An id GetInfo does not know
					// yields a null caption.
					if(GUI.Button (new Rect(iXQuestActive, 260 + 50 * (index - nombreParPage * (pageEnCours)), iLargeurQuestActive, iHauteurQuestActive), GetInfo(activeQuests[index],"Name") as string))
					{
						selectedQuest = activeQuests[index];
						
						// Reloads the notes so that switching quests while the notes page is open
						// shows the new quest's file.
						GetNotes(selectedQuest);
					}
				}
			}
			// Puts back the button colour captured before the quest list was recoloured.
			GUI.skin.button.normal.textColor = colorBaseUIButton;
	
			// Informations sur quête sélectionnée
			if(selectedQuest != null && selectedQuest != string.Empty && !notesDisplayed)
			{
				// "A rendre a"
				GUI.skin.label.normal.textColor = arrayCouleur[0];
				// Summary page: the headers come from GetLanguage, and place, description and
				// objectives come from GetInfo for the selected quest.
				GUI.Label (new Rect(iXPresentationQuest, 200, 300, 50), sARendreA);
				// "Description"
				GUI.Label (new Rect(iXPresentationQuest, 270, 300, 50), "Description :");
				
				GUI.skin.label.normal.textColor = arrayCouleur[1];
				// Alignment is switched to MiddleLeft for the place line only and restored right
				// after, so later labels keep the skin's alignment.
				TextAnchor colorBaseUILabelAlignment = GUI.skin.label.alignment;
				GUI.skin.label.alignment = TextAnchor.MiddleLeft;
				GUI.Label(new Rect (iXSeconddPresentationQuest, 230, 300, 50), GetInfo(selectedQuest,"Lieu") as string);
				GUI.skin.label.alignment = colorBaseUILabelAlignment;
				GUI.skin.label.normal.textColor = arrayCouleur[1];
				// The 300x220 group clips a description that runs longer than the label area.
				GUI.BeginGroup (new Rect(iXSeconddPresentationQuest, 300, 300, 220));
				string sDescription = GetInfo(selectedQuest,"Description") as string;
				// Saves the label size so the 20-point description does not leak into the
				// objective rows below.
				int fontSize_TMP = GUI.skin.label.fontSize;
				GUI.skin.label.fontSize = 20;
				GUI.Label (new Rect(0, 20, 300, 200), sDescription);
				GUI.skin.label.fontSize = fontSize_TMP;
				GUI.EndGroup();
				GUI.BeginGroup (new Rect(iXSeconddPresentationQuest, 530, 300, 200));
				GUI.skin.label.normal.textColor = arrayCouleur[0];
				// "A faire"
				GUI.Label (new Rect(40, 0, 300, 50), sAFaire);
				GUI.skin.label.normal.textColor = arrayCouleur[1];
					
				// Objectifs
				string[] arrayObjectifs = null;
				bool[] arrayAcomplissement = null;
				// Both arrays are fetched fresh on each event. The completion array is read at
				// each objective's index, so it must not be shorter than the objectives array.
				arrayObjectifs = GetInfo(selectedQuest,"Objectifs") as string[];
				arrayAcomplissement = GetInfo(selectedQuest,"Acomplissement") as bool[];
				
				// Rows in the objectives group: for index 2 the text starts at y 40 + 64 = 104 and
				// the checkbox at 40 + 60 + 13 = 113.
				for(int index = 0; index < arrayObjectifs.Length; index++)
				{
					GUI.Label (new Rect(0, 40 + index * 32, 300, 100), arrayObjectifs[index]);
					if(arrayAcomplissement[index])
						GUI.DrawTexture (new Rect(270, 40 + index * 30 + 13, 27, 27), checkBoxOn);
					else
						GUI.DrawTexture (new Rect(270, 40 + index * 30 + 13, 27, 27), checkBoxOff);
				}
				
				GUI.EndGroup();
			}
			else if(notesDisplayed && selectedQuest != null && selectedQuest != string.Empty)
			{
				// zoneListeX is used as the first note's y and zoneListeY as each note's height.
				// Note 2 is drawn at y 240 + 2 * 120 = 480.
				int zoneListeX = 240;
				int zoneListeY = 120;
				
				// "Notes"
				GUI.skin.label.normal.textColor = arrayCouleur[0];
				GUI.Label (new Rect(iXPresentationQuest, 200, 300, 50), "Notes");
				GUI.skin.label.normal.textColor = arrayCouleur[1];
	
				// Set for the notes and put back at the end of this branch to the size saved at
				// the top of OnGUI.
				GUI.skin.label.fontSize = 19;

				// A note too long for its 120-pixel slot is cut off by the label's rectangle.
				if(notes != null)
				{
					for(int index = 0; index < notes.length; index++)
						GUI.Label (new Rect(iXSeconddPresentationQuest, zoneListeX + index * zoneListeY, 300, zoneListeY), notes[index] as string);
				}
				else
					GetNotes(selectedQuest);
				
				GUI.skin.label.fontSize = fontSize;
			}
			
			GUI.EndGroup();
	
			// Languettes
			int positionLangettesX = (int)(fPositionGaucheLivre + iLargeurLivre - 76);
			int positionLangettesY = (int)(fPositionHautLivre + 200);
			string btResumeLabel = "Summary";
			GUI.skin.label.normal.textColor = arrayCouleur[1];
			GUI.skin.button.fontSize = 15;
			
			// In summary mode the Notes tab is clickable and sits at the base x. The Résumé tab is
			// shifted 12 pixels left and its click is not checked, since that page is already
			// showing.
			if(!notesDisplayed && selectedQuest != null && selectedQuest != string.Empty)
			{
				GUI.DrawTexture (new Rect(positionLangettesX, positionLangettesY, 100, 54), languetteTexture[0]);
				GUI.skin.button.normal.textColor = arrayCouleur[2];
				if(GUI.Button (new Rect(positionLangettesX + 10, positionLangettesY, 100, 54), "Notes"))
				{
					// The file is reloaded before the switch, so the notes page shows the file's
					// current content.
					GetNotes(selectedQuest);
					notesDisplayed = true;
				}
	
				if(language == 1)
					btResumeLabel = "Résumé";
				
				GUI.DrawTexture (new Rect(positionLangettesX - 12, positionLangettesY + 80, 100, 54), languetteTexture[1]);
				GUI.Button (new Rect(positionLangettesX - 2, positionLangettesY + 80, 100, 54), btResumeLabel);
				GUI.skin.button.normal.textColor = colorBaseUIButton;
			}
			else if(selectedQuest != null && selectedQuest != string.Empty)
			{
				// In notes mode the layout mirrors the summary mode: the Notes tab is shifted left
				// and its click is unchecked, and Résumé becomes the clickable tab.
				GUI.DrawTexture (new Rect(positionLangettesX - 12, positionLangettesY, 100, 54), languetteTexture[0]);
				GUI.skin.button.normal.textColor = arrayCouleur[2];
				GUI.Button (new Rect(positionLangettesX - 2, positionLangettesY, 100, 54), "Notes");
				
				if(language == 1)
					btResumeLabel = "Résumé";
				
				GUI.DrawTexture (new Rect(positionLangettesX, positionLangettesY + 80, 100, 54), languetteTexture[1]);
				GUI.skin.button.normal.textColor = arrayCouleur[2];
				// Returns to the summary page. The notes array is kept for the next visit.
				if(GUI.Button (new Rect(positionLangettesX + 10, positionLangettesY + 80, 100, 54), btResumeLabel))
					notesDisplayed = false;
				GUI.skin.button.normal.textColor = colorBaseUIButton;
			}
			
			// Reset default textColor
			GUI.skin.label.normal.textColor = colorBaseUILabel;
			
			// Reset default size
			GUI.skin.button.fontSize = normalFontSize;
			// Together with the two resets above, this leaves the skin's label colour, button size
			// and button colour as they were found.
			GUI.skin.button.normal.textColor = colorBaseUIButton;
		}
	}

	/// <summary>
	/// Toggles the book. Closing hides the book at once and unpauses after 0.1 s, while opening
	/// pauses first, then loads the quest list, closes other windows and shows the book.
	/// </summary>
	public IEnumerator OpenInfosQuest()
	{
		GameObject[] gObjects;

		if(displayed == true)
		{
			// Cleared before the wait so the book stops drawing immediately, while the "Pause"
			// false message is sent only after 0.1 s.
			displayed = false;
			
			yield return new WaitForSeconds(0.1f);
			gameObject.SendMessage("Pause", false);

			// After closing, the Switches list is replaced with an empty Array. The next opening
			// reads it again through GetActiveQuests.
			Switches.activeQuests = new UnityScript.Lang.Array();
			GetComponent<AudioPlayer>().PlaySound("BookClose");
		}
		else
		{
			gameObject.SendMessage("Pause", true);
			
			// ToBuiltin converts the UnityScript Array into a built-in string[] that OnGUI can
			// index and measure with Length.
			activeQuests = (string[]) Switches.GetActiveQuests().ToBuiltin(typeof(string));
			
			// SendMessage reaches every component on this object, including this class's own
			// CloseWindow, which clears displayed. That is why displayed is set to true only after
			// this call.
			gameObject.SendMessage("CloseWindow");
			
			// Trouve les autres tables artisanales de la scène pour fermer leur interface
			gObjects = GameObject.FindGameObjectsWithTag("Craft");
			
			// Each object tagged "Craft" is expected to carry a Crafting component, whose window
			// is closed so only the book stays open.
			for(int gObjectIndex = 0; gObjectIndex < gObjects.Length; gObjectIndex++)
				((Crafting) gObjects[gObjectIndex].GetComponent("Crafting")).CloseWindow();
			
			displayed = true;
			GetComponent<AudioPlayer>().PlaySound("Paper");
		}
	}

	/// <summary>
	/// Loads the journal for questName into notes, one decrypted entry per line. notes is emptied
	/// first, so a missing file leaves an empty list rather than the previous quest's notes.
	/// </summary>
	public void GetNotes(string questName)
	{
		notes = new UnityScript.Lang.Array();

		// The player's name becomes a folder name, so each character has its own journal files.
		string sNomDLPerso = ((StatsPlayer) GetComponent("StatsPlayer")).playerName;
		// CreateDirectory does nothing if the folder already exists. Both language folders are
		// made on every call, whichever one is read.
		System.IO.Directory.CreateDirectory("Saves/" + sNomDLPerso + "/Journal/FR/");
		System.IO.Directory.CreateDirectory("Saves/" + sNomDLPerso + "/Journal/EN/");
		
		// For a player named Hero, quest "bertieLove" and language 1, the path becomes
		// "Saves/Hero/Journal/FR/bertieLove.sotm". The path is relative to the process working
		// directory.
		string sCheminOuvertureFichier = "Saves/" + sNomDLPerso + "/Journal/EN/"+questName+".sotm";
		
		if(language == 1)
			sCheminOuvertureFichier = "Saves/" + sNomDLPerso + "/Journal/FR/"+questName+".sotm";
			
		if(File.Exists(sCheminOuvertureFichier))
		{
			StreamReader sRFileOpened= File.OpenText(sCheminOuvertureFichier);
			string sOpenedFileContent = string.Empty;
			// ReadLine returns null at the end of the file. That null still goes through Decrypt,
			// which returns null for it, and is pushed before the loop test ends the loop.
			while (sOpenedFileContent != null)
			{
				sOpenedFileContent = sRFileOpened.ReadLine();
				
				notes.push(Decrypt(sOpenedFileContent));
			}
			// The reader is closed only on the normal path. A decryption exception in the loop
			// above leaves it to be finalised later.
			sRFileOpened.Close();
		}
	}
	
	// Decrypt the content passed in parameters using a cypherment system. Returns the result in a string.
	public string Decrypt(string toDecrypt)
	{
		// Passing null through lets GetNotes hand over its end-of-file value without an exception.
		if(toDecrypt == null)
			return null;
		
		// The fixed 32-character literal encodes to 32 UTF-8 bytes, which makes a 256-bit key. The
		// same bytes must be used wherever these files are written.
		byte[] key = Encoding.UTF8.GetBytes("12345678901234567890123456789012");
		// Each line must be Base64 text. Anything else makes FromBase64String throw a
		// FormatException.
		byte[] toDecryptArray = System.Convert.FromBase64String(toDecrypt);
		
		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = key;
		// ECB mode uses no IV, so each line decrypts on its own with the key alone. With PKCS7 the
		// final block's padding is checked and stripped, and a wrong key or damaged data throws a
		// CryptographicException.
		rDel.Mode = CipherMode.ECB;
		rDel.Padding = PaddingMode.PKCS7;
		
		ICryptoTransform cTransform = rDel.CreateDecryptor();
		byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
		
		// The decrypted bytes are read as UTF-8, so the encrypting side must have encoded the note
		// text as UTF-8.
		return System.Text.Encoding.UTF8.GetString(resultArray);
	}
	
	// Close the window.
	public void CloseWindow()
	{
		// Only hides the book. It neither sends "Pause" false nor touches notesDisplayed or the
		// Switches quest list, unlike closing through OpenInfosQuest.
		displayed = false;
	}

	public void Main (){}
}
