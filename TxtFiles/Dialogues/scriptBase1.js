	else
	{
		Debug.LogWarning(name + ".js | Le bloc de texte " + scriptPNJDial.blocDisplayed + " n'existe pas");
		End(0);
	}
}

function ClearArrays()
{
	textLine = new Array();
	textLineEn = new Array();
	choices = new Array();
	choicesEn = new Array();
}

function Jump(nextHop : int)
{
	scriptPNJDial.blocDisplayed = nextHop;
}

function End(nextHop : int)
{
	StartCoroutine(scriptPNJDial.Display(false));
	scriptPNJDial.blocDisplayed = nextHop;
	ClearArrays();
	scriptPNJDial.Save();
}

function ChangeName(newName : String)
{
	if(scriptPNJDial.nameOf != newName)
	{
		scriptPNJDial.ChangeNamePosition();
		scriptPNJDial.nameOf = newName;
	}
}

function OnTriggerEnter(col : Collider)
{
	if(col.transform.root.tag == "Player")
	{
		Switches = col.transform.root.GetComponent("Switches");
		Inventaire = col.transform.root.GetComponent("Inventory");
		scriptStatsPlayer = col.transform.root.GetComponent("StatsPlayer");
		language = PlayerPrefs.GetInt("Language", 0);
	}
}
