/*
 * Keeps the player's quest and story flags as a list of strings, grants quest rewards, saves and
 * loads the flags, and writes quest journal notes. Quests are flags too: AddQuest adds one and
 * announces it, EndOfQuest or FailQuest give any reward and then remove it, and GetActiveQuests
 * picks out the quest names it knows. Every lookup goes through GetSwitchPos, a linear search, so
 * HasSwitch, AddSwitch and RemoveSwitch all use the same equality rule. Messages are in French
 * when the Language preference is 1 and in English otherwise. Flags are saved as plain lines for
 * each profile, while journal notes are stored as one encrypted Base64 line per note line.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Switches : MonoBehaviour
{
    /// <summary>
    /// Set in Start. AddQuest and FailQuest use it directly, so Start must have run before they are
    /// called. EndOfQuest and AddNote look the component up again on each call.
    /// </summary>
    private InfoQuest InfoQuest;
    /// <summary>
    /// Rebuilt from scratch on each GetActiveQuests call, so it keeps no state between calls.
    /// </summary>
    public Array activeQuests;
    /// <summary>
    /// The flag list itself, in insertion order. AddSwitch and AddQuest keep names unique, but
    /// LoadSwitches pushes lines without that check.
    /// </summary>
    public Array switches;

    public Switches()
    {
        this.activeQuests = new Array();
        this.switches = new Array();
    }

    public virtual void Start()
    {
        this.InfoQuest = (InfoQuest)GetComponent("InfoQuest");
    }

    public virtual Array GetActiveQuests()
    {
        // Checks a fixed set of 28 quest names in this order, so the result follows this list and
        // not the order in which flags were added. Flags outside the list, such as
        // jimmyTruthDiscovered, are never returned. For example, with switches [ratAcademie,
        // jimmyStory] the result is [jimmyStory, ratAcademie].
        this.activeQuests = new Array();
        if (this.HasSwitch("tuerInstructeur")) this.activeQuests.push("tuerInstructeur");
        if (this.HasSwitch("tuerInstructeurArcher")) this.activeQuests.push("tuerInstructeurArcher");
        if (this.HasSwitch("findHairyPolter")) this.activeQuests.push("findHairyPolter");
        if (this.HasSwitch("fontaineJouvance")) this.activeQuests.push("fontaineJouvance");
        if (this.HasSwitch("jimmyStory")) this.activeQuests.push("jimmyStory");
        if (this.HasSwitch("ratAcademie")) this.activeQuests.push("ratAcademie");
        if (this.HasSwitch("cueilletteChampis")) this.activeQuests.push("cueilletteChampis");
        if (this.HasSwitch("breakingBad")) this.activeQuests.push("breakingBad");
        if (this.HasSwitch("edgarAlanPoe")) this.activeQuests.push("edgarAlanPoe");
        if (this.HasSwitch("oursToujours")) this.activeQuests.push("oursToujours");
        if (this.HasSwitch("mauvaiseHerbe")) this.activeQuests.push("mauvaiseHerbe");
        if (this.HasSwitch("bertieLove")) this.activeQuests.push("bertieLove");
        if (this.HasSwitch("fleursSaly")) this.activeQuests.push("fleursSaly");
        if (this.HasSwitch("leBoucher")) this.activeQuests.push("leBoucher");
        if (this.HasSwitch("qPortailArcher")) this.activeQuests.push("qPortailArcher");
        if (this.HasSwitch("cultureHorn")) this.activeQuests.push("cultureHorn");
        if (this.HasSwitch("reineHorn")) this.activeQuests.push("reineHorn");
        if (this.HasSwitch("serrurierHorn")) this.activeQuests.push("serrurierHorn");
        if (this.HasSwitch("tombeMageValara")) this.activeQuests.push("tombeMageValara");
        if (this.HasSwitch("traireMoutmouts")) this.activeQuests.push("traireMoutmouts");
        if (this.HasSwitch("maitreLoge")) this.activeQuests.push("maitreLoge");
        if (this.HasSwitch("mainWLB")) this.activeQuests.push("mainWLB");
        if (this.HasSwitch("prisonWLB")) this.activeQuests.push("prisonWLB");
        if (this.HasSwitch("chatArcheologue")) this.activeQuests.push("chatArcheologue");
        if (this.HasSwitch("reliquePerdue1")) this.activeQuests.push("reliquePerdue1");
        if (this.HasSwitch("reliquePerdue2")) this.activeQuests.push("reliquePerdue2");
        if (this.HasSwitch("reliquePerdue3")) this.activeQuests.push("reliquePerdue3");
        if (this.HasSwitch("ceintureCubert")) this.activeQuests.push("ceintureCubert");
        return this.activeQuests;
    }

    /// <summary>
    /// Runs as a coroutine, so nothing happens until it is stepped, for example by StartCoroutine.
    /// The rewards are given and the flag is removed while it runs.
    /// </summary>
    public virtual IEnumerator EndOfQuest(string name)
    {
        string textToSend = null;
        if (PlayerPrefs.GetInt("Language", 0) == 1)
        {
            textToSend = "Quête terminée: " + UnityRuntimeServices.Invoke(GetComponent("InfoQuest"), "GetInfo", new object[] { name, "Name" }, typeof(MonoBehaviour));
        }
        else
        {
            textToSend = "Quest succeeded: " + UnityRuntimeServices.Invoke(GetComponent("InfoQuest"), "GetInfo", new object[] { name, "Name" }, typeof(MonoBehaviour));
        }
        ((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(textToSend);
        // Clears the selection on InfoQuest when it points at the quest that just ended, so that
        // quest does not stay selected after its flag is removed.
        if (RuntimeServices.EqualityOperator(name, UnityRuntimeServices.GetProperty(GetComponent("InfoQuest"), "selectedQuest")))
        {
            RuntimeServices.SetProperty(GetComponent("InfoQuest"), "selectedQuest", string.Empty);
        }
        // Each quest name picks one reward branch. The branches up to leBoucher pay whether or not
        // the flag is set. From qPortailArcher on, a branch pays only while the flag is still
        // present, and otherwise control falls through to the log below.
        if (name == "edgarAlanPoe")
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 30 }, typeof(MonoBehaviour));
        }
        else if (name == "oursToujours")
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 30 }, typeof(MonoBehaviour));
            UnityRuntimeServices.Invoke(GetComponent("Inventory"), "AjouterObjet", new object[] { "tyluriSudKey" }, typeof(MonoBehaviour));
        }
        else if (name == "fontaineJouvance")
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 10 }, typeof(MonoBehaviour));
        }
        else if (name == "jimmyStory")
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 25 }, typeof(MonoBehaviour));
            this.AddSwitch("jimmyTruthDiscovered");
        }
        else if (name == "ratAcademie")
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 10 }, typeof(MonoBehaviour));
        }
        else if (name == "mauvaiseHerbe")
        {
            // Adds one to pointsDispo through a late-bound get, add and set, because StatsPlayer
            // is reached only by name.
            RuntimeServices.SetProperty(GetComponent("StatsPlayer"), "pointsDispo", RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(GetComponent("StatsPlayer"), "pointsDispo"), 1));
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 15 }, typeof(MonoBehaviour));
            this.AddSwitch("jimmyQuestEnded");
        }
        else if (name == "bertieLove")
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 250 }, typeof(MonoBehaviour));
            // This is the only branch that waits, so the flag is removed one second after the XP
            // is given instead of in the same frame.
            yield return new WaitForSeconds(1);
        }
        else if (name == "cueilletteChampis")
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 10 }, typeof(MonoBehaviour));
        }
        else if (name == "breakingBad")
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 10 }, typeof(MonoBehaviour));
        }
        else if (name == "leBoucher")
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 20 }, typeof(MonoBehaviour));
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetGold", new object[] { 17 }, typeof(MonoBehaviour));
        }
        else if (name == "qPortailArcher" && this.HasSwitch("qPortailArcher"))
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 20 }, typeof(MonoBehaviour));
        }
        else if (name == "cultureHorn" && this.HasSwitch(name))
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 10 }, typeof(MonoBehaviour));
        }
        else if (name == "reineHorn" && this.HasSwitch(name))
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 50 }, typeof(MonoBehaviour));
        }
        else if (name == "serrurierHorn" && this.HasSwitch(name))
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 25 }, typeof(MonoBehaviour));
        }
        else if (name == "traireMoutmouts" && this.HasSwitch(name))
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 20 }, typeof(MonoBehaviour));
            UnityRuntimeServices.Invoke(GetComponent("Inventory"), "GetGold", new object[] { 5 }, typeof(MonoBehaviour));
        }
        else if (name == "fleursSaly" && this.HasSwitch(name))
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 15 }, typeof(MonoBehaviour));
        }
        else if (name == "maitreLoge" && this.HasSwitch(name))
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 20 }, typeof(MonoBehaviour));
        }
        else if (name == "prisonWLB" && this.HasSwitch(name))
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 10 }, typeof(MonoBehaviour));
        }
        else
        {
            // Reached for names with no branch and for flag-checked quests whose flag is gone. No
            // reward is given, but RemoveSwitch still runs below: it removes a flag that is
            // present and warns about one that is absent.
            Debug.Log("La quete rendue: \"" + name + "\" n'existe pas ou bien elle a déja étée rendue");
        }
        // Runs for every name, rewarded or not. If the flag is absent, this only produces the
        // warning in RemoveSwitch.
        this.RemoveSwitch(name);
    }

    public virtual void SaveSwitches(string profileName)
    {
        // Creates the profile folder if needed. File.CreateText then replaces any earlier file, so
        // the save holds exactly the current list, one name per line, unencrypted.
        Directory.CreateDirectory("Saves/" + profileName);
        string path = "Saves/" + profileName + "/" + "switches.sotm";
        StreamWriter streamWriter = File.CreateText(path);
        foreach (string item in this.switches)
        {
            streamWriter.WriteLine(item);
        }
        streamWriter.Close();
    }

    public virtual void LoadSwitches(string profileName)
    {
        string path = "Saves/" + profileName + "/" + "switches.sotm";
        // A missing file leaves the list unchanged. Lines are appended to the current contents
        // rather than replacing them, and without the duplicate check, so loading into a non-empty
        // list keeps both the old and the loaded entries.
        if (File.Exists(path))
        {
            string[] lines = File.ReadAllLines(path);
            for (int i = 0; i < lines.Length; i++)
            {
                this.switches.Push(lines[i]);
            }
        }
    }

    public virtual void AddSwitch(string switchToAdd)
    {
        // Adds silently and only once. A name that is already present stays where it is.
        if (!this.HasSwitch(switchToAdd))
        {
            this.switches.Add(switchToAdd);
        }
    }

    public virtual void AddQuest(string switchToAdd)
    {
        // Like AddSwitch, but also announces the quest using its name from InfoQuest. Nothing is
        // shown when the flag already exists.
        if (!this.HasSwitch(switchToAdd))
        {
            this.switches.Add(switchToAdd);
            string textToSend = null;
            if (PlayerPrefs.GetInt("Language", 0) == 1)
            {
                textToSend = "Nouvelle quête: " + this.InfoQuest.GetInfo(switchToAdd, "Name");
            }
            else
            {
                textToSend = "New quest: " + this.InfoQuest.GetInfo(switchToAdd, "Name");
            }
            ((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(textToSend);
        }
    }

    public virtual void FailQuest(string toRemove)
    {
        // Only these two quests give XP on failure. Any other name just loses its flag.
        if (toRemove == "leBoucher")
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 20 }, typeof(MonoBehaviour));
        }
        else if (toRemove == "edgarAlanPoe")
        {
            UnityRuntimeServices.Invoke(GetComponent("StatsPlayer"), "GetXP", new object[] { 15 }, typeof(MonoBehaviour));
        }
        // The message below is shown even when the flag was absent and RemoveSwitch only logged a
        // warning.
        this.RemoveSwitch(toRemove);
        string textToSend = null;
        if (PlayerPrefs.GetInt("Language", 0) == 1)
        {
            textToSend = "Echec de la quête: " + this.InfoQuest.GetInfo(toRemove, "Name");
        }
        else
        {
            textToSend = "Quest failed: " + this.InfoQuest.GetInfo(toRemove, "Name");
        }
        ((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(textToSend);
    }

    public virtual void RemoveSwitch(string toRemove)
    {
        int switchPos = default(int);
        switchPos = this.GetSwitchPos(toRemove);
        // GetSwitchPos returns the first match, so when a name appears more than once, each call
        // removes only one copy.
        if (switchPos != -1)
        {
            switches.RemoveAt(switchPos);
        }
        else
        {
            Debug.LogWarning("Le switch " + toRemove + " ne peut pas être supprimé car il n'est pas présent dans les switch. Si vous avez modifier un script durant le runtime, pas de panique !");
        }
    }

    public virtual int GetSwitchPos(string toFind)
    {
        // Linear scan using ordinal, case-sensitive string equality. It returns the index of the
        // first match, or -1 when the name is absent, which is the value RemoveSwitch and
        // HasSwitch test for.
        int position = 0;
        foreach (string item in this.switches)
        {
            if (toFind == item)
            {
                return position;
            }
            position++;
        }
        return -1;
    }

    public virtual bool HasSwitch(string toFind)
    {
        int switchPos = default(int);
        switchPos = this.GetSwitchPos(toFind);
        return switchPos != -1;
    }

    public virtual void AddNote(string questName, string[] noteFR, string[] noteEN)
    {
        // The journal folder is chosen by the player name read from StatsPlayer, not by a profile
        // name passed in as SaveSwitches does.
        string playerName = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(GetComponent("StatsPlayer"), "playerName"), typeof(string));
        Directory.CreateDirectory("Saves/" + playerName + "/Journal/FR/");
        Directory.CreateDirectory("Saves/" + playerName + "/Journal/EN/");
        string path = "Saves/" + playerName + "/" + "Journal/FR/" + questName + ".sotm";
        int lineIndex = 0;
        for (; lineIndex < noteFR.Length; lineIndex++)
        {
            // Duplicate guard, run once before the first line is written. If any stored line
            // decrypts to the note's first French line, the whole method returns, so neither the
            // English note nor the message is written. Adding ["Met Jimmy", "He lied"] twice
            // therefore writes it once. An empty French array skips this guard entirely, and the
            // English lines are still appended.
            if (File.Exists(path) && lineIndex == 0)
            {
                string[] lines = File.ReadAllLines(path);
                for (int i = 0; i < lines.Length; i++)
                {
                    if (this.Decrypt(lines[i]) == noteFR[0])
                    {
                        return;
                    }
                }
            }
            // Each line is encrypted on its own and written as one Base64 line, so file lines stay
            // aligned with note lines and the guard above can decrypt them one at a time.
            File.AppendAllText(path, this.Encrypt(noteFR[lineIndex]) + Environment.NewLine);
        }
        path = "Saves/" + playerName + "/" + "Journal/EN/" + questName + ".sotm";
        lineIndex = 0;
        // The English file has no duplicate check of its own and relies on the French guard above.
        for (; lineIndex < noteEN.Length; lineIndex++)
        {
            File.AppendAllText(path, this.Encrypt(noteEN[lineIndex]) + Environment.NewLine);
        }
        // The announcement comes only after both files have been written.
        if (PlayerPrefs.GetInt("Language", 0) == 1)
        {
            ((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(UnityRuntimeServices.Invoke(GetComponent("InfoQuest"), "GetInfo", new object[] { questName, "Name" }, typeof(MonoBehaviour)) + ": note ajoutée");
        }
        else
        {
            ((MessageDisplayOverHead)GetComponent(typeof(MessageDisplayOverHead))).DisplayText(UnityRuntimeServices.Invoke(GetComponent("InfoQuest"), "GetInfo", new object[] { questName, "Name" }, typeof(MonoBehaviour)) + ": new note");
        }
    }

    public virtual void AddNote(string questName, string noteFR, string noteEn)
    {
        // Splits on '\n' only, so "a\nb" gives two lines, while "a\r\nb" gives "a\r" and "b" with
        // the carriage return kept.
        string[] noteFR2 = noteFR.Split('\n');
        string[] noteEN = noteEn.Split('\n');
        this.AddNote(questName, noteFR2, noteEN);
    }

    public virtual string Encrypt(string text)
    {
        // The key is a constant in the code and must match the one in Decrypt byte for byte, or
        // stored notes cannot be read back. No IV is set because ECB mode uses none. PKCS7 pads
        // the text to whole 16-byte blocks, so a 5-byte string becomes 16 bytes, which is 24
        // Base64 characters.
        byte[] key = Encoding.UTF8.GetBytes("12345678901234567890123456789012");
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        RijndaelManaged rijndaelManaged = new RijndaelManaged();
        rijndaelManaged.Key = key;
        rijndaelManaged.Mode = CipherMode.ECB;
        rijndaelManaged.Padding = PaddingMode.PKCS7;
        ICryptoTransform cryptoTransform = rijndaelManaged.CreateEncryptor();
        byte[] inArray = cryptoTransform.TransformFinalBlock(bytes, 0, bytes.Length);
        return Convert.ToBase64String(inArray, 0, inArray.Length);
    }

    public virtual string Decrypt(string toDecrypt)
    {
        string result;
        // Null passes straight through as null. Any other input must be Base64 text produced by
        // Encrypt; otherwise the conversion or the decryption can throw, and AddNote's duplicate
        // guard would pass that exception on.
        if (toDecrypt == null)
        {
            result = null;
        }
        else
        {
            byte[] key = Encoding.UTF8.GetBytes("12345678901234567890123456789012");
            byte[] inputBuffer = Convert.FromBase64String(toDecrypt);
            RijndaelManaged rijndaelManaged = new RijndaelManaged();
            rijndaelManaged.Key = key;
            rijndaelManaged.Mode = CipherMode.ECB;
            rijndaelManaged.Padding = PaddingMode.PKCS7;
            ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor();
            byte[] bytes = cryptoTransform.TransformFinalBlock(inputBuffer, 0, inputBuffer.Length);
            result = Encoding.UTF8.GetString(bytes);
        }
        return result;
    }
}
