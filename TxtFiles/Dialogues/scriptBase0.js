private var Switches : Switches;
private var scriptPNJDial : PNJDialogue;
private var scriptStatsPlayer : StatsPlayer;
private var Inventaire : Inventory;
private var textLine = new Array();
private var textLineEn = new Array();
private var choices = new Array();
private var choicesEn = new Array();
private var choixFait : int;
private var language : int;

function Start()
{
	scriptPNJDial = GetComponent("PNJDialogue");
}

function Update()
{
	if(scriptPNJDial.displayed == true)
		Dialogue();
}

function Dialogue()
{
	if(scriptPNJDial.blocDisplayed == 0)
	{
