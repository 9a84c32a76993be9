/*
 * Draws the in-flight heads-up display with Unity's immediate-mode GUI and reacts to its buttons,
 * exchanging state with the flight and fight scripts only through static fields. Start reads the
 * scene name as a level number to choose a credits text, loads the music choice from PlayerPrefs,
 * and lays out every rectangle once through RectangleInit from the screen size and fixed font
 * metrics. Each frame, Update grades the current frame rate into the centre mark, averages frame
 * rates while the display is hidden, and applies the vision mode's ambient light. OnGUI shows the
 * bars, help windows and hover credits only while sctFly.sstrFly is non-empty.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class sctGUI : MonoBehaviour
{
	
/// <summary>
/// Being static, these fields keep their values across scene loads and are read or written by other
/// scripts. When this one is true, the Leave button sets sctFly.sbooCannotLeave instead of naming
/// the Splash level.
/// </summary>
[NonSerialized]
public static bool sbooGUICannotLeave;
[NonSerialized]
public static int sintTankBulletID;
[NonSerialized]
public static int sintTankBulletCount = 100;
/// <summary>
/// Average of the last full batch of 100 per-frame rates; it stays at 999.999 from Start until the
/// first batch of 100 frames completes.
/// </summary>
[NonSerialized]
public static float sfltFrameRate;
/// <summary>
/// True while OnGUI is drawing the bars and windows; Update gathers no frame-rate samples while it
/// is set.
/// </summary>
[NonSerialized]
public static bool sbooPerformanceHit;
[NonSerialized]
public static string sstrSceneClipName;
[NonSerialized]
public static bool sbooSceneClipLoop;
/// <summary>
/// Mirrors pintMusic: 1 when music is wanted, 0 when it is not.
/// </summary>
[NonSerialized]
public static int sintUseMusic;
/// <summary>
/// Chooses the ambient light: 0 normal, 1 infrared, 2 night. Update acts on it only when it differs
/// from the last value applied.
/// </summary>
[NonSerialized]
public static int sintVisionSetting;
[NonSerialized]
public static bool sbooIRSee;
[NonSerialized]
public static float sfltLightIntensity;

/// <summary>
/// Only this clip's name and the loop flag are published; Start reads its name, so it has to be
/// assigned.
/// </summary>
public AudioClip pclpSceneClip;
public bool pbooSceneClipLoop;


[NonSerialized]
public static string sstrFlierHurtBy = "";

private bool pbooHelp; 
private bool pbooPause; 
private string pstrCredits = "";
private bool pbooCredits; 
/// <summary>
/// Holds 100 per-frame rate samples; FrameRate averages them once the pointer has filled all 100
/// slots.
/// </summary>
private float[] paryFrameRate = new float[100];
private int pintFrameRatePntr; 
/// <summary>
/// Remembers whether the display was up on the previous frame, so sampling can restart from slot 0
/// when it goes away.
/// </summary>
private bool pbooWasPerformanceHit; 
private bool ppintFrameRatePntr;
private string pstrCenterDot = "*";

/// <summary>
/// Pixel metrics for all layout; a 21-pixel line plus 2-pixel margins above and below gives the
/// 25-pixel bars.
/// </summary>
private int pintFontWidth = 8;
private int pintFontHeight = 21;
private int pintFontMarginSides = 8;
private int pintFontMarginTopBot = 2;
/// <summary>
/// Defaults to 1 (music on) until PlayerPrefs holds a saved choice.
/// </summary>
private int pintMusic = 1;

private Rect prctTop;
private Rect prctBot;
private Rect prctMM;
private Rect prctTopTeach;
private Rect prctMMTeach;
private Rect prctBotTeach;
private Rect prctCredits;

private Rect prctEnemyLabel;
private Rect prctInfoLabel;
private Rect prctHelpButton;
private Rect prctPauseButton;
private Rect prctMusicButton;
private Rect prctEmerRecalButton;
private Rect prctLeaveButton;

private Rect prctMMTeachLabel;
private Rect prctTopTeachLabel;
private Rect prctBotTeachLabel;
private Rect prctCreditsLabel;

/// <summary>
/// Screen centre in pixels, set in Start before RectangleInit uses it for the centre mark and the
/// info label.
/// </summary>
private Vector2 pvc2MM;

/// <summary>
/// The four marks listed here match the frame-rate thresholds in Update.
/// </summary>
private string pstrMMTeach = "STRAIGHT-AHEAD MARK.\nA-grav ring calibration:\n* over 60 smooth ride\n' over 30 nice ride\n^ over 15 rough ride\n` dangerous ride";
private string pstrTopTeach = "Double-click the mousewheel to show or hide this heads-up display.  Click 'No Help' to hide the help you are now reading.  Pause or resume (unpause) the battle.  Emergency Recalibrate when your rings touch any physical object affected by gravity.  Your support team pipes in their choice of music if you want it.  Leave the flyland when you've saved the Utopians.";
private string pstrBotTeach = "Mouse-steer from the center straight-ahead mark.  Left-click to right-hand-throw a flare past the indicator, about twenty meters out.  You have no other weapons and no fire-control equipment.  Right-click to left-hand-drop a flare having flying-speed momentum.  Fetcher robots keep you supplied with flares.  Double-right-click to change your space-helmet views, infrared (IR) to night-vision to normal.  Roll the mousewheel for speed, click it to stop.  Double-click it to toggle this heads-up display.  You're reading Help here-- click the Help button above.  Below. read the enemy count.  Your mission each flyland is to take it down to 0, and eliminate any other apparent danger to the Utopians.  There may be enemies indigenous to the flyland that are not counted.  0 degrees on your compass is toward flyland center from any direction.  Speed is a relative value.  Distance is from the center of the flyland.  Position (X, Y, Z) is relative to flyland center, where Y is vertical.  Change speed, far from the flyland, to see infinite distances.";

/// <summary>
/// Last vision setting applied; it starts at 0, so normal light is never re-applied until another
/// mode has been used.
/// </summary>
private int pintVisionSetting;
private Color pclrAmbientOriginal;
private Color pclrAmbientIRSee;
private Color pclrAmbientNightSee;

public void Awake()
	{
    // Static fields survive a scene load, so the flags that must start clear are reset here on
    // every level load.
    sstrFlierHurtBy = "";
    
	sctFly.sbooGotcha = false;
	sctFly.sbooFlierCannotSteer = false;
	sctFly.sbooCommitSuicide = false;
	}

public void Start()
	{
    int intLevelNum;
	// Captured before any vision change, so choosing normal vision can restore this scene's own
	// ambient colour.
	pclrAmbientOriginal = RenderSettings.ambientLight;
    pclrAmbientIRSee = Color.black;
    pclrAmbientNightSee = new Color(0.25f, 0.5f, 0);

	sfltFrameRate = 999.999f;
	pvc2MM.x = UnityBuiltins.parseFloat(Screen.width) / 2;
	pvc2MM.y = UnityBuiltins.parseFloat(Screen.height) / 2;
	// Scene names are level numbers; a number without a case below leaves pstrCredits empty, and
	// the credits window then holds a single line.
	intLevelNum = UnityBuiltins.parseInt(Application.loadedLevelName);
	switch(intLevelNum)
		{
		case 0: pstrCredits = "Thanks to StarsProducts for the flares.  Thanks to Jack Norworth and Albert von Tizler for 'Take Me Out to the Ball Game.'";
			break;
		case 1: pstrCredits = "Thanks to StarsProducts for the flares.  Thanks to Ludwig von Beethoven for 'Moonlight Sonata,' and to Mom for making me love it.";
			break;
		case 2: pstrCredits = "Thanks to TurboSquid for the barn, StarsProducts for the flares, and to Gioachino Rossini for 'The William Tell Overture.'";
			break;
		case 3: pstrCredits = "Thanks to TrueVision3D for the tank, TurboSquid for the Turbosonic racecar, StarsProducts for the flares, ClangWorks for the clang, and to a musical score named 'Racing.'";
			break;
		case 4: pstrCredits = "Thanks to TrueVision3D for the tank, StarsProducts for the flares, ClangWorks for the clang, and Scott Joplin for 'The Entertainer,' arranged by Fenwick.";
			break;
		case 5: pstrCredits = "Thanks to TrueVision3D for the tank, StarsProducts for the flares, ClangWorks for the clang, TurboSquid for the chess pieces, and Tim Sparks for 'Cossack Dance.'";
			break;
		case 6: pstrCredits = "Thanks to TrueVision3D for the tank, StarsProducts for the flares, ClangWorks for the clang, TurboSquid for the cityscape and SynthRover for 'The Synthetic City.'";
			break;
		case 7: pstrCredits = "Thanks to TrueVision3D for the tank, StarsProducts for the flares, ClangWorks for the clang.  Thanks to Unity Asset Store for the shark (Alex Morrow), boat (BoatCrafter), skeleton (Skelmaker), barrel (Kim Tobari) and junked vehicles (VIS Games).  Thanks to TurboSquid for the whale, penguin, buoy, treasure chest and bass.";
			break;
		case 8: pstrCredits = "Thanks to Castlewright for the castle, StarsProducts for the flares, RedForge for the big red guy, and Jo Lantern for the cute and cuddly little guy, all via the Unity Asset Store.  Thanks to the Sound Dogs for the theme music.";
			break;
		case 9: pstrCredits = "Thanks to StarsProducts for the flares.  Thanks to the Sound Dogs for the theme music, and to Biomentric Games AS via the Unity Asset Store for... something else.";
			break;
		case 10: pstrCredits = "Thanks to TrueVision3D for the tank, StarsProducts for the flares, ClangWorks for the clang, and to the Global Recordings Network for the themesong.";
			break;
		case 11: pstrCredits = "Thanks to Inspond Co. for the great WWII tank.  Thanks to TrueVision3D for the tank, StarsProducts for the flares, ClangWorks for the clang, and to SC at TLM Studios, via BearShare, for 'There is None.'";
			break;
		case 12: pstrCredits = "Unity3D, we love you!  You too, PhysX!  Thanks to Corel for the photo, to TrueVision3D for the tanks, and to Louis Armstrong and All His Stars for 'Struttin' With Some Barbeque.'";
			break;
		case 13: pstrCredits = "Thanks to Iron Wren, via the Unity Asset Store, for the great robot war tank, and to TurboSquid for the very cool Feisar and the Kroner.  Thanks also to SC at TLM Studios, via BearShare, for 'Reborn.'";
			break;
		case 14: pstrCredits = "Thanks to TrueVision3D for the aircraft, StarsProducts for the flares, TurboSquid for the crates and Music Box (via the Unity Asset Store) for 'Knights of the Underworld.'";
			break;
		case 15: pstrCredits = "Thanks to TurboSquid for the raft, BoatCrafter for the boat, StarsProducts for the flares, Sam Coleby for the cabin, Wellsprite for the well, and GRN Burmese for the music.";
			break;
		case 16: pstrCredits = "Thanks to TrueVision3D for the tank, StarsProducts for the flares, ClangWorks for the clang, and Marco Velluti for 'Candy Forest.'  Thanks to Carrom for the Skittles game, and to Dad for bringing it home to us half a century ago.";
			break;
		case 17: pstrCredits = "Thanks to Unity Asset Store for the demon (Luis Ferrano), bats (Unluck Software), junked car (VIS Games), and flares (StarsProducts).  Thanks to Muggorgsky for 'Night on Bald Mountain'-- I guess-- and Mark Delany for a great rendition of 'How Great Thou Art'-- I am sure.";
			break;
		case 18: pstrCredits = "Thanks to.Unity Asset Store for,the flares and brimstone (StarsProducts), Niles the crocodile (PROTOFACTOR) and the skeletons (Skelmaker).  And to Turbosquid for the gold statue.  Also to soundhawk, echotrail and rumblejay for sound effects, and to Crick Studios for the music.";
			break;
		case 19: pstrCredits = "Thanks to Alex Morrow (via the Unity3D Asset Store) for the bee, and Ghetto Gospel for the music.  Thanks to you for playing our game.";
			break;
		}
	// Has to run after the centre point and credits text are set, since the layout sizes the
	// credits window from that text.
	RectangleInit();
	// Turning null into "" lets OnGUI test for an empty string to decide whether the display is
	// shown.
	if(sctFly.sstrFly == null)
		{
		sctFly.sstrFly = "";
		}
	if(sctFly.sstrHeading == null)
		{
		sctFly.sstrHeading = "";
		}
	// Level 0 opens with the help windows already showing.
	if(Application.loadedLevelName == "0")
		{
		pbooHelp = true;				
		}
	// The first run stores the default; later runs load the saved 0 or 1.
	if(!PlayerPrefs.HasKey("Music"))
		{
		PlayerPrefs.SetInt("Music", pintMusic);
		}
	else
		{
		pintMusic = PlayerPrefs.GetInt("Music");
		}
	sintUseMusic = pintMusic;
	sstrSceneClipName = pclpSceneClip.name;
	sbooSceneClipLoop = pbooSceneClipLoop;
	}

/// <summary>
/// Estimates a wrapped text's pixel height: each character adds a fixed width (8 for any character
/// not listed), the sum is split into lines of intWidth, and each line is one font height. intWidth
/// must be nonzero, because the integer division throws on zero.
/// </summary>
public int CalcHeightFromString(string strIn, int intWidth, int intBorder)
	{
	int intPntr;
	string strTmp;
	int intTextWidth = 0;
	int intChrsPerWidth;
	int intHeight;
	
	for(intPntr = 0; intPntr < strIn.Length; intPntr++)
		{
		strTmp = strIn.Substring(intPntr, 1);
		switch(strTmp)
			{
			case " ": intChrsPerWidth = 2;
				break;
			case ",": intChrsPerWidth = 3;
				break;
			case ".": intChrsPerWidth = 3;
				break;
			case "?": intChrsPerWidth = 8;
				break;
			case "!": intChrsPerWidth = 2;
				break;
			case "'": intChrsPerWidth = 2;
				break;
			case "A": intChrsPerWidth = 10;
				break;
			case "B": intChrsPerWidth = 9;
				break;
			case "C": intChrsPerWidth = 10;
				break;
			case "D": intChrsPerWidth = 9;
				break;
			case "E": intChrsPerWidth = 8;
				break;
			case "F": intChrsPerWidth = 7;
				break;
			case "G": intChrsPerWidth = 10;
				break;
			case "H": intChrsPerWidth = 9;
				break;
			case "I": intChrsPerWidth = 3;
				break;
			case "J": intChrsPerWidth = 8;
				break;
			case "K": intChrsPerWidth = 9;
				break;
			case "L": intChrsPerWidth = 7;
				break;
			case "M": intChrsPerWidth = 11;
				break;
			case "N": intChrsPerWidth = 9;
				break;
			case "O": intChrsPerWidth = 10;
				break;
			case "P": intChrsPerWidth = 8;
				break;
			case "Q": intChrsPerWidth = 11;
				break;
			case "R": intChrsPerWidth = 9;
				break;
			case "S": intChrsPerWidth = 8;
				break;
			case "T": intChrsPerWidth = 9;
				break;
			case "U": intChrsPerWidth = 8;
				break;
			case "V": intChrsPerWidth = 9;
				break;
			case "W": intChrsPerWidth = 12;
				break;
			case "X": intChrsPerWidth = 8;
				break;
			case "Y": intChrsPerWidth = 9;
				break;
			case "Z": intChrsPerWidth = 8;
				break;
			case "a": intChrsPerWidth = 8;
				break;
			case "b": intChrsPerWidth = 7;
				break;
			case "c": intChrsPerWidth = 7;
				break;
			case "d": intChrsPerWidth = 7;
				break;
			case "e": intChrsPerWidth = 6;
				break;
			case "f": intChrsPerWidth = 4;
				break;
			case "g": intChrsPerWidth = 8;
				break;
			case "h": intChrsPerWidth = 6;
				break;
			case "i": intChrsPerWidth = 2;
				break;
			case "j": intChrsPerWidth = 4;
				break;
			case "k": intChrsPerWidth = 6;
				break;
			case "l": intChrsPerWidth = 3;
				break;
			case "m": intChrsPerWidth = 9;
				break;
			case "n": intChrsPerWidth = 6;
				break;
			case "o": intChrsPerWidth = 8;
				break;
			case "p": intChrsPerWidth = 6;
				break;
			case "q": intChrsPerWidth = 7;
				break;
			case "r": intChrsPerWidth = 4;
				break;
			case "s": intChrsPerWidth = 7;
				break;
			case "t": intChrsPerWidth = 4;
				break;
			case "u": intChrsPerWidth = 6;
				break;
			case "v": intChrsPerWidth = 7;
				break;
			case "w": intChrsPerWidth = 9;
				break;
			case "x": intChrsPerWidth = 6;
				break;
			case "y": intChrsPerWidth = 7;
				break;
			case "z": intChrsPerWidth = 7;
				break;
			default: intChrsPerWidth = 8;
				break;
			}
		intTextWidth += intChrsPerWidth;		
		}
	// Integer division plus one, so a partial line counts as a full one: a sum of 1500 at width
	// 800 gives 1500 / 800 = 1, plus 1 = 2 lines, or 42 pixels before the border. An empty string
	// still gives one line.
	intHeight = intTextWidth / intWidth + 1;
	intHeight *= pintFontHeight;
	intHeight += intBorder;
	// Keeps the result at least one line plus the border.
	if(intHeight < pintFontHeight + intBorder)
		{
		intHeight = pintFontHeight + intBorder;
		}
	return(intHeight);	
	}
	
/// <summary>
/// Averages all 100 slots into the shared rate. Update calls it only after writing the 100th
/// sample, so every slot holds a sample from the current run.
/// </summary>
public void FrameRate()
	{
	int intPntr2;
	float fltFrameRate;
	float fltFrameRateSum = 0;

	for(intPntr2 = 0; intPntr2 < paryFrameRate.Length; intPntr2++)
		{
		fltFrameRate = paryFrameRate[intPntr2];
		fltFrameRateSum += fltFrameRate;
		}
	sfltFrameRate = fltFrameRateSum / paryFrameRate.Length;	
	}

public void OnGUI()

{
    // The centre mark is drawn every frame, even when the rest of the display is hidden.
    GUI.Label(prctMM, pstrCenterDot);
	if(sctFly.sstrFly != "")					// if we are in the game, post the Heads-Up Display
		{
		if(sbooPerformanceHit == false)
			{
			sbooPerformanceHit = true;			// turns off the per-frame frame-rate watch
			}
		// Each window needs a distinct ID (0 to 5 here). Assigning the returned rect back keeps
		// each window's position from frame to frame.
		prctTop = GUI.Window(0, prctTop, OnGUITop, "");
		prctBot = GUI.Window(1, prctBot, OnGUIBot, "");
		if(pbooHelp)
			{						
			// The three help windows appear only while help is toggled on.
			prctMMTeach = GUI.Window(3, prctMMTeach, OnGUIMMTeach, "");			
			prctTopTeach = GUI.Window(2, prctTopTeach, OnGUITopTeach, "");			
			prctBotTeach = GUI.Window(4, prctBotTeach, OnGUIBotTeach, "");			
			}
		if(pbooCredits)
			{						
			// Shown only while the mouse is over the Leave button, as set in OnGUITop.
			prctCredits = GUI.Window(5, prctCredits, OnGUICredits, "");			
			}
		}
	else
		{
		if(sbooPerformanceHit == true)
			{
			sbooPerformanceHit = false;			// turns on per-frame frame-rate watch
			}		
		}
	}
	
public void OnGUITop(int intWindowID)

{
    string strTmp;
	Vector2 vctMouse = Input.mousePosition;
	// Input.mousePosition counts y upward from the bottom, while GUI rects count it downward from
	// the top, so y is flipped.
	vctMouse.y = Screen.height - vctMouse.y;

    if(pbooHelp == false)
		{
		strTmp = "Help";
		}
	else
		{
		strTmp = "No Help";
		}
	if(GUI.Button(prctHelpButton, strTmp))
		{
		// Clears all input axes for this frame, so the click on a button is not also read as
		// flying input.
		Input.ResetInputAxes();
		pbooHelp = !pbooHelp;
		}
		
	if(pbooPause == false)
		{
		strTmp = "Pause";
		}
	else
		{
		strTmp = "Unpause";
		}
	if(GUI.Button(prctPauseButton, strTmp))
		{
		pbooPause = !pbooPause;
		Input.ResetInputAxes();
		// Switches Time.timeScale between 1 and 0: |1 - 1| = 0 pauses and |0 - 1| = 1 resumes. It
		// toggles cleanly only while the scale is exactly 0 or 1.
		Time.timeScale = Mathf.Abs(Time.timeScale - 1);
		}

	if(pintMusic == 0)
		{
		strTmp = "Music";
		}
	else
		{
		strTmp = "No Music";
		}
	if(GUI.Button(prctMusicButton, strTmp))
		{
		Input.ResetInputAxes();
		// Switches between 0 and 1 the same way, saves the choice, and publishes it for other
		// scripts.
		pintMusic = Mathf.Abs(pintMusic - 1);
		PlayerPrefs.SetInt("Music", pintMusic);
		sintUseMusic = pintMusic;
		if(pintMusic == 1)
			{
			// Turning music back on also publishes this scene's clip name again.
			sstrSceneClipName = pclpSceneClip.name;
			}
		}
		
	if(GUI.Button(prctEmerRecalButton, "Emergency Recalibrate"))
		{
		Input.ResetInputAxes();
		// Only raises the request flag in sctFly; nothing here acts on it.
		sctFly.sbooEmergencyRecalibrate = true;
		}

	if(GUI.Button(prctLeaveButton, "Leave the flyland"))
		{
		Input.ResetInputAxes();
		if(sbooGUICannotLeave == true)
			{
			sctFly.sbooCannotLeave = true;			
			}
		else
			{
			// Only names the target level; nothing in this file loads it.
			sctFly.sstrLevelName = "Splash";
			}

		}
		
		
	// The button rect is local to window 0, which sits at the screen origin, so it can be compared
	// with screen mouse coordinates directly.
	if(prctLeaveButton.Contains(vctMouse))
		{
		pbooCredits = true;
		}
	else
		{
		pbooCredits = false;
		}
	}

public void OnGUIBot(int intWindowID)

{
	// Both labels show values kept up to date by other scripts, read every time the window is
	// drawn.
	GUI.Label(prctEnemyLabel, "Enemies: " + sctFight.sintEnemyCount + "  Nuisances: " + sctFight.sintNuisanceCount);
	GUI.Label(prctInfoLabel, sctFly.sstrHeading + " degrees to Center    " + sctFly.sstrFly);
	}

public void OnGUIMMTeach(int intWindowID)

{
    // Label rects are relative to their window, inset by the side and top margins.
    GUI.Label(prctMMTeachLabel, pstrMMTeach);
	}

public void OnGUITopTeach(int intWindowID)

{
    GUI.Label(prctTopTeachLabel, pstrTopTeach);
	}

public void OnGUIBotTeach(int intWindowID)

{
    GUI.Label(prctBotTeachLabel, pstrBotTeach);
	}

public void OnGUICredits(int intWindowID)

{
    GUI.Label(prctCreditsLabel, pstrCredits);
	}

public void RectangleInit()
	{
	// Bar height: 21 + 2 * 2 = 25 pixels. intWidth is the screen width less the 8-pixel margin on
	// each side.
	int intTop = pintFontHeight + (2 * pintFontMarginTopBot);
	int intWidth = Screen.width - (pintFontMarginSides * 2);

	// The mark's top-left corner sits at the screen centre; the box is 16 by 42 pixels.
	prctMM.x = UnityBuiltins.parseInt(pvc2MM.x);
	prctMM.y = UnityBuiltins.parseInt(pvc2MM.y);
    prctMM.width = (pintFontWidth * 2);
    prctMM.height = (pintFontHeight * 2);

	prctTop.x = 0;
	prctTop.y = 0;
	prctTop.width = Screen.width;
	prctTop.height = intTop;

	prctBot.x = 0;
	prctBot.y = Screen.height - intTop;
    prctBot.width = Screen.width;
    prctBot.height = intTop;

	prctMMTeach = prctMM;
	// The centre-mark help window starts 32 pixels to the right of the mark's left edge and 42
	// pixels higher, at 184 by 105 pixels.
	prctMMTeach.x = prctMMTeach.x + (prctMM.width * 2);
	prctMMTeach.y = prctMMTeach.y - (pintFontHeight * 2);
    prctMMTeach.width = (pintFontWidth * 23);
    prctMMTeach.height = (pintFontHeight * 5);

	prctTopTeach.x = 0;
	prctTopTeach.y = prctTop.height;
	// Sits just below the top bar, with one extra line of height beyond the estimate.
	prctTopTeach.height = CalcHeightFromString(pstrTopTeach, Screen.width, 0) + pintFontHeight;
    prctTopTeach.width = Screen.width;

	prctBotTeach = prctBot;
	prctBotTeach.height = CalcHeightFromString(pstrBotTeach, Screen.width, 0);
	// Sized from its text, then raised by its own height so that its bottom edge meets the top of
	// the bottom bar.
	prctBotTeach.y = prctBotTeach.y - prctBotTeach.height;

	prctCredits.x = 0;
	// The credits window starts right below the centre-mark help window.
	prctCredits.y = prctMMTeach.y + prctMMTeach.height;
    prctCredits.width = Screen.width;
	prctCredits.height = CalcHeightFromString(pstrCredits, Screen.width, pintFontHeight);

	prctEnemyLabel.x = pintFontMarginSides;
	prctEnemyLabel.y = pintFontMarginTopBot;
	prctEnemyLabel.width = (pintFontWidth * 30);
	prctEnemyLabel.height = pintFontHeight;

	// Starts 256 pixels left of the screen centre and stretches to the right edge of the screen.
	prctInfoLabel.x = UnityBuiltins.parseInt(pvc2MM.x) - (pintFontWidth * 32);
	prctInfoLabel.y = pintFontMarginTopBot;
	prctInfoLabel.width = Screen.width - prctInfoLabel.x;
	prctInfoLabel.height = pintFontHeight;

	prctHelpButton.x = pintFontMarginSides;
	prctHelpButton.y = pintFontMarginTopBot;
	prctHelpButton.width = pintFontWidth * 9;
	// Buttons are 4 pixels shorter than the bar. With 8-pixel font units they chain left to right:
	// Help at x 8 (72 wide), Pause at 80 (72), Emergency Recalibrate at 152 (184), then Music at
	// 336 (72).
	prctHelpButton.height = prctTop.height - 4;
	
	prctPauseButton = prctHelpButton;
	prctPauseButton.x = prctPauseButton.x + prctHelpButton.width;

	prctEmerRecalButton = prctPauseButton;
	prctEmerRecalButton.x = prctEmerRecalButton.x + prctPauseButton.width;
	prctEmerRecalButton.width = pintFontWidth * 23;

	prctMusicButton = prctEmerRecalButton;
	prctMusicButton.x = prctMusicButton.x + prctEmerRecalButton.width;
	prctMusicButton.width = pintFontWidth * 9;

	prctLeaveButton = prctMusicButton;
	prctLeaveButton.width = pintFontWidth * 19;
	// The Leave button ignores the chain and is flush with the right edge, 152 pixels wide.
	prctLeaveButton.x = Screen.width - prctLeaveButton.width;
	
	prctMMTeachLabel.x = pintFontMarginSides;
	prctMMTeachLabel.y = pintFontMarginTopBot;
	prctMMTeachLabel.width = prctMMTeach.width - (pintFontMarginSides * 2);
	prctMMTeachLabel.height = prctMMTeach.height - (pintFontMarginTopBot * 2);
	
	prctTopTeachLabel.x = pintFontMarginSides;
	prctTopTeachLabel.y = pintFontMarginTopBot;
	prctTopTeachLabel.width = intWidth;
	prctTopTeachLabel.height = prctTopTeach.height - (pintFontMarginTopBot * 2);
	
	prctBotTeachLabel.x = pintFontMarginSides;
	prctBotTeachLabel.y = pintFontMarginTopBot;
	prctBotTeachLabel.width = intWidth;
	prctBotTeachLabel.height = prctBotTeach.height - (pintFontMarginTopBot * 2);

	prctCreditsLabel.x = pintFontMarginSides;
	prctCreditsLabel.y = pintFontMarginTopBot;
	prctCreditsLabel.width = intWidth;
	prctCreditsLabel.height = prctCredits.height + (pintFontMarginTopBot *2);
	}
		
public void Update()
	{
	// Instantaneous rate of this frame alone; a deltaTime of 0.025 seconds gives 40 frames per
	// second.
	float fltFrameRate = 1/Time.deltaTime;

	// Ambient light changes only when the shared setting differs from the last one applied;
	// infrared also raises sbooIRSee.
	if(pintVisionSetting != sintVisionSetting ) // update for IR and NightVision
		{
		pintVisionSetting = sintVisionSetting;
		switch( pintVisionSetting )
			{
			case 0:								// sctVision.visionInLight
				RenderSettings.ambientLight = pclrAmbientOriginal;
				sbooIRSee = false;
				break;
			case 1:								// sctVision.visionInIR
				RenderSettings.ambientLight = pclrAmbientIRSee;
				sbooIRSee = true;
				break;
			case 2:								// sctVision.visionInNight
				RenderSettings.ambientLight = pclrAmbientNightSee;
				sbooIRSee = false;
				break;
			}
		}
		
	// The comparisons are strict: 40 fps gives "'", and exactly 60 also gives "'" rather than "*".
	if(fltFrameRate > 60)					// 60		30		15
		{
		pstrCenterDot = "*";
		}
	else if(fltFrameRate > 30)
		{
		pstrCenterDot = "'";
		}
	else if (fltFrameRate > 15)
		{
		pstrCenterDot = "^";
		}
	else
		{
		pstrCenterDot = "`";
		}
	// Samples are taken only while the display is hidden, so its own drawing cost does not lower
	// the average.
	if(sbooPerformanceHit)		// On-screen overlays running
		{
		if(pbooWasPerformanceHit == false)
			{
			pbooWasPerformanceHit = true;
			}
		}
	else
		{
		if(pbooWasPerformanceHit == true)
			{
			pbooWasPerformanceHit = false;
			// Coming back from the displayed state restarts the batch at slot 0, so the average
			// never mixes old samples with new ones.
			pintFrameRatePntr = 0;
			}
		paryFrameRate[pintFrameRatePntr] = fltFrameRate;
		pintFrameRatePntr = pintFrameRatePntr + 1;
		// After the 100th sample the pointer wraps to 0 and the average is recomputed.
		if(pintFrameRatePntr == paryFrameRate.Length)
			{	
			pintFrameRatePntr = 0;
			FrameRate();
			}
		}
	if(	Input.GetKeyUp(KeyCode.Quote) ||										// debug:	show or hide the scene fog
			Input.GetKeyUp(KeyCode.DoubleQuote))
			{
			Input.ResetInputAxes();
			RenderSettings.fog = !RenderSettings.fog;
			}
	}
}
