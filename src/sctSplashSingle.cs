/*
 * Shows a pre-level splash for the flyland whose index is set in pintFlylandIndex, with a title
 * bar naming the level, a briefing, and buttons to read the backstory, load the level or quit.
 * Start picks the level's name and briefing out of two parallel 100-entry tables, starts the theme
 * music, builds the three story strings and only then sizes every GUI rectangle. The layout sizes
 * come from CalcHeightFromString, which adds up per-character pixel widths to guess how many
 * wrapped lines a text will need. OnGUI switches between the splash window and the story window on
 * pbooStory, and the same button presses set pbooMusicFade. FixedUpdate reads that flag to ramp
 * the music volume down while the story is open and back up to pfltMusicVolume when it closes.
 */
using UnityEngine;

[System.Serializable]

public class sctSplashSingle : MonoBehaviour {
	/// <summary>
	/// Selects both the level name and the briefing, and as a string it is also the scene name that
	/// gets loaded. It must be set to 0..99 before Start runs, because both tables have exactly 100
	/// entries. Being public, it can be set in the Inspector or by another script that creates or
	/// enables this component.
	/// </summary>
	public int pintFlylandIndex = -1;
	/// <summary>
	/// Fetched from this GameObject in Start. FixedUpdate changes its volume every physics step, so
	/// the component must stay attached for the whole life of the splash.
	/// </summary>
	private AudioSource pausAudio;
	/// <summary>
	/// True while the story window is open, which makes FixedUpdate fade the music to silence.
	/// False ramps it back toward pfltMusicVolume. Only the two GUI handlers change it.
	/// </summary>
	private bool pbooMusicFade;
	/// <summary>
	/// The ceiling for the fade-in. FixedUpdate clamps the volume to this value, so a higher volume
	/// set on the AudioSource in the scene is pulled down to 0.25 on the first physics step.
	/// </summary>
	private float pfltMusicVolume = 0.25f;
	/// <summary>
	/// Display names indexed by level: entries 0..19 are named and 20..99 read "Locked". The order
	/// must match the briefing order in Start and the scene names, because one index picks from all
	/// three.
	/// </summary>
	private string[] paryFlylandNames = new string[] {
		"Playing Field",
		"Mountain Climb",
		"Horse Trail",
		"Streets of Gold",
		"House of Cards",
		"Chess Master",
		"Workaholic City",
		"Pool Party",
		"Cold Castle",
		"Something--else",
		"Volleyball Game",
		"Domino Helix",
		"Fun With Physics",
		"Temple of Gaeia",
		"Avarice Airport",
		"Woodland",
		"Skittles Game",
		"Bald Mountain",
		"Pyramid",
		"Beehive",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked",
		"Locked"
	};
	/// <summary>
	/// Copied from paryFlylandNames in Start and shown in the splash window's title bar.
	/// </summary>
	private string pstrFlylandName;
	/// <summary>
	/// Pixel metrics for the layout. pintFontWidth is an average character width used only to size
	/// buttons, and pintFontHeight is one text line. pintFontBorder is the padding between controls
	/// and screen edges. CalcHeightFromString also uses pintFontHeight as its line height, so
	/// changing it resizes every text area.
	/// </summary>
	private int pintFontWidth = 8;
	private int pintFontHeight = 21;
	private int pintFontBorder = 8;
	/// <summary>
	/// The briefing for the chosen level, shown as the splash label. It also sets the splash window
	/// height through CalcHeightFromString, so it must be assigned before RectangleDefine runs.
	/// </summary>
	private string pstrInformation;
	/// <summary>
	/// A UnityScript dynamic array used as a growable list. It holds the 20 written briefings, then
	/// padding up to 100 entries. Elements come back as object and are cast to string on read.
	/// </summary>
	private UnityScript.Lang.Array paryInformation = new UnityScript.Lang.Array();
	private Rect prctBackground;
	/// <summary>
	/// Holds the whole splash window. Its height grows with the estimated line count of the
	/// briefing, and prctInformation is sized as whatever is left below the buttons.
	/// </summary>
	private Rect prctBackgroundSplash;
	/// <summary>
	/// Area of the briefing label inside the splash window. Like all controls drawn in a window
	/// callback, its coordinates are relative to the window, not the screen.
	/// </summary>
	private Rect prctInformation;
	private Rect prctSelectionGrid;
	/// <summary>
	/// Full-screen rectangle for the story window. It is reassigned from the GUI.Window return
	/// value every OnGUI call.
	/// </summary>
	private Rect prctStoryBackground;
	/// <summary>
	/// Three stacked visible areas, each a third of the screen high, one per story block. The
	/// matching prctStoryText rectangles are the scrollable content inside them.
	/// </summary>
	private Rect prctStoryViewport1;
	private Rect prctStoryViewport2;
	private Rect prctStoryViewport3;
	/// <summary>
	/// Content rectangles for the three text areas. They start at 0,0 because they are placed
	/// inside scroll views, and their heights come from CalcHeightFromString on the story strings.
	/// </summary>
	private Rect prctStoryText1;
	private Rect prctStoryText2;
	private Rect prctStoryText3;
	/// <summary>
	/// Button rectangles for the splash window. All three share one row one text line down from the
	/// window top, so the row sits below the window's title bar.
	/// </summary>
	private Rect prctStoryButton;
	private Rect prctGoToTheFlylandButton;
	private Rect prctQuit;
	/// <summary>
	/// Screen centre in pixels. Only x is used, to centre the "Go to the Flyland" button.
	/// </summary>
	private Vector2 pvc2MM;
	private Vector2 pvc2Characters;
	/// <summary>
	/// Story blocks built by StorySetup. They are passed through editable text areas each GUI call,
	/// so typed changes stay until the component is destroyed. pstrStory1 starts as null and is
	/// built with +=, which C# treats as appending to an empty string.
	/// </summary>
	private string pstrStory1;
	private string pstrStory2;
	private string pstrStory3;
	/// <summary>
	/// Chooses which window OnGUI draws: false for the splash, true for the story. It starts false,
	/// so the splash shows first.
	/// </summary>
	private bool pbooStory;
	private string pstrStoryButtonLabel;
	/// <summary>
	/// Scroll offsets for the three story viewports. They are kept in fields because
	/// GUI.BeginScrollView returns the new offset each call and needs the previous one passed back
	/// in to remember the user's position.
	/// </summary>
	private Vector2 pvc2ScrollView1 = Vector2.zero;
	private Vector2 pvc2ScrollView2 = Vector2.zero;
	private Vector2 pvc2ScrollView3 = Vector2.zero;
	
	/// <summary>
	/// Sets up, in order, the name and briefing lookups, the music, the story text and the layout.
	/// StorySetup must come before RectangleDefine because the story rectangle heights are measured
	/// from the story strings.
	/// </summary>
	public void Start() {
		int intA;
		string strS;
		// Throws IndexOutOfRangeException unless pintFlylandIndex is already 0..99 at this point.
		pstrFlylandName = paryFlylandNames[pintFlylandIndex];
		
		// Each briefing opens with the level name in capitals and a colon. Push order is the
		// index: the first push becomes entry 0 and must pair with paryFlylandNames[0]. Inserting
		// or reordering a briefing shifts every later level's text.
		strS = "PLAYING FIELD:  This decrepit flyland was owned by the botanist inventor of the genetically altered 'calories for cash' sugary fruits and vegetables despised by nutritionists but distributed through the Solar System anyway.  He tried to create an altered grass for sports arenas.  His flyland was to be a test area, and an alternative world-wide baseball/cricket/football/rugby/soccer hub for lucrative holocast sporting events.  His grass experiment failed.  The grass IS extremely rugged, that's for sure!  It is also very ugly and highly irritating, like poison ivy on steroids.  The flyland is not worth much now.  Only a few Utopians are on it, trying to kill that awful grass so they can colonize the flyland.  Its owner wants it back only to bulldoze its toxic surface into the ocean below-- the ecological disaster is not his problem, he figures-- and build himself a tropical paradise.  He's not that committed to the project; he only bought a single robotic sphere to try to reclaim his flyland from the Utopians.  Not that the sphere is harmless, because it can kill you and will if you let it.  You wanted a good flyland to practice your anti-gravity flying on. This one is dead flat, so try it for skill-building.  Your heads-up display is on and in HELP mode this once.";
		paryInformation.Push(strS);
		
		strS = "MOUNTAIN CLIMB:  This rugged flyland was owned by the spoiled son of the man who put the zero-gravity gambling houses in orbit around every colonized planet in the Solar System.  The son, a world-renowned mountain climber, liked to gamble too-- with his own life.  He embedded up to a million solars in the very pinnacle of each spire on this flyland so that all the world's best mountaineers would come and climb his mountains, or rather, die trying.  He wanted to be the world's best mountain climber, even if only by attrition.  Unfortunately, the son tried to climb one of his own mountains while high on neptunium, the euphoria drug his old man spikes the food and drinks with in his casinos to make the gamblers even more reckless.  The spire bombed by black spray paint is Mournful Mountain where the son died.  Now his parent wants his flyland back.  But he's no gambler.  He believes two robotic spheres is an overwhelming force against you to boot the Utopians off his useless flyland.  Besides, two billion solars for the two spheres is all he is willing to invest in the effort.";
		paryInformation.Push(strS);
		
		strS = "HORSE TRAIL:  The owner of this flyland had a long and illustrious career as a breeder of racehorses.  He sold them for up to a quarter-billion solars each, because they never failed to win, place or show.  No one could prove he was genetically engineering them, and no one could trace who, precisely, he was selling them to.  The world's track owners finally brought a class action suit against him and won, so he was forced to keep all his unsold horses.  The court additionally ordered that he give the horses care for the rest of their natural lives.  He bought this flyland, put a barn on it and made it grow lush grass,  His resentful hope was that the horses would wander off the edges to the ocean below, which would naturally end their lives.  Fortunately, they had horse sense, and stayed on the flyland the rest of their untroubled days.  The owner is willing to invest in only a few robotic spheres to get his flyland back.  He hopes some other rich horse breeder will continue to secretly make his special horses right there on his flyland and cut him in on the immense profits.";
		paryInformation.Push(strS);
		
		strS = "STREETS OF GOLD:  This flyland's owner is the sole heir of the man who founded Spaircecraft, Inc., the first space- and aircraft that could commute anywhere in the world in an hour, or to Luna in an afternoon.  Of course the advent of the a-grav vehicles put obsolete old Spaircecraft out of business.  The founder supposedly committed suicide, though his son is suspected of foul play, but nobody can prove it.  The son bought this flyland with a tiny fraction of his fortune.  He is an enthusiast of the ancient but still popular 2-dimensional vehicles called 'automobiles.'  He built this four-leaf-clover racetrack to race up to four 'cars,' they were called, all at once.  The surface of the track is literally paved with gold, illegally imported from Io.  His joke is that the last thing you see while and the first thing you see after racing his track are streets of gold, meaning you die.  And many racers did.  The rule was you had to stay to the right, and stay alive.  You won by logging a certain number of kilometers first, eliminating the advantage of jumping from one leaf to the next.  And you couldn't use a robot driver.  There's a robot there now, perpetually driving a replica of the all-time winning Turbosonic,  The winner of a race won ten million solars, so there was no lack of racers on this insane track.  The spectacle was very popular around the Solar System, so the owner wants his blood-sport track back, and bought a tank to make sure he gets it.";
		paryInformation.Push(strS);
		
		strS = "HOUSE OF CARDS:  This flyland belonged to the man they called the King of Clubs.  He owned the Solar System's most notorious nightclubs, including the infamous Club Licentious on Earth and Luna.  The mega-rich were lavishly entertained in his clubs, to say the least.  At an annual stockholders meeting, though, after announcing the year's stunning profits, he asked for a show of hands of stockholders who had joy.  Every hand went up.   Then he defined joy, not the momentary happiness of happening to make so much money, but deep-down peace and safety and contentment.  Eventually, as he compared their lives to a joyous one, not a hand went up.  'Which is why, owning 51% of this wicked, hurtful corporation, I am dismantling it,' he announced to howls of protest.  And he started to-- until his daughter, to stop him, turned state's witness against him on a previous conspiracy, got him 25 years, and herself only two years.  She returned to head the corporation and achieved wickedness the King of Clubs never imagined.  Before his conviction, her father bought this flyland and built a mechanical marvel called the 'House of Cards,' to illustrate 'the precarious, wasteful futility of a life of self-interest, s-in for short, self-involvement, s-in for short, and self-indulgence, s-in for short.'  The huge House of Cards collapses dramatically-- again and again.  His daughter wants the flyland, which haunts her, so she can destroy it, and has dedicated a tank and two spheres to the cause.  Meanwhile, her father is a beloved inmate-assistant to the penitentiary chaplain, and smiles all the time these days.";
		paryInformation.Push(strS);
		
		strS = "CHESS MASTER:  This flyland's owner was the solar-system-wide chess champion one year, though he was disqualified due to a technicality-- he was caught cheating.  He used a computer link embedded in a tooth to get a positron computer to give him the best moves.  He was disgraced, though the trick tooth was kept secret.  He became a very successful organized crime syndicate boss.  He would give other syndicates he wanted to take over a 'peaceful' opportunity.  They could fight an expensive gangland war against an immensely wealthy master strategist.  Or their boss, along with a hired chess master, could play him a single chess game on his flyland chessboard.  The opposing bosses were actually inside the sixty-meter-high glass kings.  Their underbosses, counselors or consigliere, priests or spiritual mentors, best hitmen, and best capitanos or equivalent, were imprisoned in the glass queens, rooks, bishops, knights and pawns respectively.  A captured piece and its unhappy captive went over the side, to the ocean below, so there was incentive to play well to preserve their syndicates' power structures.  Steps were taken by both sides to prevent cheating, but this flyland's owner always won anyway.  Until he, playing white, ignored his tooth and moved R-QN1, checkmate in 1 or 2.  The winning syndicate left the pieces in place.  Now they've bought a tank and two spheres to get the flyland so they can gloat.";
		paryInformation.Push(strS);
		
		strS = "WORKAHOLIC CITY:  This flyland is the Solar System Headquarters of the largest brokerage firm among the planets.  Its owner moved his staff here to both live and work, and work they did-- twelve hour days, six days a week.  They got a weekend furlough to Hawaii once a month, since it is the vacation spot nearest to this flyland's meridian slice.  Other than that, the owner's employees were his well-paid bondservants.  They made millions, often billions, but they paid dearly to work for this flyland's owner.  For example, both partners in any on-flyland relationship had to be employees.  Children were forbidden, and pregnancy was cause for immediate termination of both parents.  In the owner's words, there was 'no dead wood' on his flyland.  His employees' offices were also their homes, so there were very few vehicles on the flyland, and no personal ones at all.  There was no place to go!  Besides, in the flyland's obstacle-free low gravity they could leap and bound quickly, even while their weakening muscles enslaved them to their employer because they couldn't live comfortably back on the planet's surface.  When the Utopians invaded during the First Flyland War, they forced nearly a quarter-million low-gravity-crippled employees into a physical-therapy prison camp so they could eventually kick them off the flyland.  Eventually productivity at the owner's brokerage firm spiraled downward when the out-of-control employees 'got a life' on the planet's surface.  Now the flyland's owner wants his slave-colony back, and has put a tank and three spheres toward the task of purging the Utopians from his city.  The tanks were designed for this slow-speed, close-quarters, track-down-and-destroy kind of fighting against pirates on the Utopian space-station, so the flyland's owner made a good choice of weapons to regain his flyland.  Good for him, not you.";
		paryInformation.Push(strS);
		
		strS = "POOL PARTY:  This is a failed flyland.  It was an underwater amusement park named 'Pool Party,' but went out of business.  It was owned by the great-grandson of the engineer who learned how to draw molecules of precious metals out of seawater.  Her great-grandson was perhaps not the same caliber of engineer.  This amusement park's first problem was its water quality.  The plan, and the flyland was positioned near the equator accordingly, was to drain the pool from the bottom corners into the ocean below at a rate equal to the rainwater it took in from tropical storms.  But international law places flylands higher than most storm clouds, so the pool didn't take in enough fresh water!  Oops...  Then, the 73 trillion metric ton weight of the water kept blowing out the drain valves, so the owner was forced to plug them permanently and let the water overflow the pool's rim.  The water that overflowed was the fresh, unpolluted rain water.  The pool became, and is today, extremely murky with black algae, which obscured and spoiled the amusement exhibits.  Further, the park had terrible artistry.  Look at its island as an example.  There were too few exhibits, by the way, artistic or otherwise, which was another major business problem.  The owner only thinly populated the vast pool with amusements.  Some exhibits were great, like a full-sized robotic humpback whale.  Some should have been cool, but weren't, like a predatory robot shark programmed to thrill tourists by attacking their spaircecraft, and an even more thrilling attack submarine with an obnoxiously loud SONAR that was supposed to torpedo tourists.  Between lacerating vehicle hulls with metal teeth and leaving huge torpedo dents in them, the latter two exhibits became insurance nightmares and ultimately killed the park as a business.  Now the Utopians want to redesign the pool for income.  The contrary former owner is sending two tanks to drive the Utopians into the pool, where the shark or torpedoes will kill them.  That plan will work against you too, as will any high-speed collision into an amusement exhibit.";
		paryInformation.Push(strS);
		
		strS = "COLD CASTLE:  This frigid flyland is very far north on its meridian slice, and is miserable to live on.  In fact no one does live on it.  Some brave and rugged Utopians went to move the flyland southward, but were never heard from since moments after landing on it.  The Utopian rescue party that went in for them also disappeared on the first day.  No second rescue attempt was made.  No one is sure where this flyland's owner got his money.  Some say he used modern technology to find the lost treasure of the evil King John, brother of Richard the Lionheart, whom then-Prince John (of Robin Hood infamy) murdered.  Much later, driven from the throne for violating the Magna Carta, John looted the so-called Church and fled with wagonsful of gold across a frozen English river.  The wagons fell through while he watched, and their cargo was lost to him and the world.  Maybe there's something to that rumor about the owner and King John's treasure, though.  At unimaginable expense, the owner had this flyland built underground, beneath the remaining stone walls of an ancient and long-abandoned castle that was owned and fiercely protected by King John.  The flyland lifted the ground and the walls intact.  Why didn't the owner just disassemble the castle and reassemble it on the flyland?  Anyway, once he got the castled flyland to its meridian slice, the owner immediately drove it toward the North Pole for some reason.  He never made it.  Way north, he disappeared from the flyland too, screaming something on the radio about 'not cold-blooded' and a 'protective curse.'  He was cut off mid-sentence.  The trillionaires want to launch attacks from this flyland against the others, and are sending a single exploratory sphere.";
		paryInformation.Push(strS);
		
		strS = "SOMETHING--ELSE:  This is one of the few double-flylands in the world.  Its owner is Mr. Dark, who is one of the main trillionaire leaders against the Utopians.  He created virtually all of the extra-terrestrial vehicles that explored the solid planets and all the moons of the planets, plus innumerable asteroids.  He also created most of the non-wheeled mining vehicles used throughout the solar system.  And right now he's working on huge, biped mechanized robot-like war machines straight out of the great games of the early computer era.  Until he lost them to the Utopians, he used the bottom flyland as a testground for his vehicles, and hid his non-wheeled innovations from the prying eyes of competitors with the upper flyland, at unbelievable expense.  His corporation is instrumental in fabricating the spheres and tanks used in this upcoming Third Flyland War, but he personally has not purchased a single one to regain this double flyland.  He says, with a laugh, that he's got a leg up on that...  It is true that Utopians do, in fact, seem to disappear one at a time from this nearly uninhabitable flyland pair.  The Utopians have been diligently melting away the concrete blocks, but have hardly made a dent.  They have to work in pairs or more, or they are never seen again.  This flyland pair has no conventional weapon.  But, hidden somewhere among the hundreds of huge, stacked concrete blocks, there IS something-- else.";
		paryInformation.Push(strS);
		
		strS = "VOLLEYBALL GAME:  This flyland is an advertising gimmick.  Its owner is the builder of the advanced-technology Orb Turret, the highly successful defensive weapon used throughout the solar system to protect colonies on the rock planets, moons and asteroids from pirates and other raiders.  This flyland demonstrates the orb's fabled finesse, rather than its power.  Turned down to minimum power, it can take the head off a pilot at a couple of megameters and preserve the spacecraft for salvage.  The flyland has two orbs, a net and a volleyball.  The orbs knock the ball back and forth with minimized power and magnificent finesse.  They could still easily kill a human, even in a spacesuit, if said human got in their shot vector...  The orbs are so good that after fifteen years, the score is still 0 - 0.  The flyland's owner doesn't really want to fight the Utopians, but has succumbed to peer pressure and bought one tank.  He'd rather have the flyland intact and selling his orbs than actually having possession of it.  Uh-oh...  He probably shouldn't have allowed himself to be pressured into turning a bogus tank loose on his flyland.";
		paryInformation.Push(strS);
		
		strS = "DOMINO HELIX:  This flyland is a model of the 'Blood Cell Domino Helix,' invented by the world's worst potential mass murderer.  He was a hematologist.  His biological weapon was commissioned by a small nation of Earth with a big budget and bigger ambitions.  He was, for a quarter-trillion solars, to invent an agent that somehow attacks that most essential component of a human's biology, the blood.  he found a way to turn the blood's valiant defensive warriors, the white blood cells, against each other.  In its death-throes, each white cell poisons one neighbor.  This domino-effect spirals through the whole circulatory system until all the defenses of the host human are down, and then nothing can save him or her from the myriad virii and bacteria that ever-threaten human beings.  The successful hematologist took the commissioning nation hostage, building this flyland as a model of his threat.  He bankrupted the nation, then turned his threat on the world at large, claiming, probably correctly, he could kill a third of all humans with it.  The world immediately destroyed him and the fleet of old, used spaircecraft he had prepared as a delivery system.  His notes are said to be concealed on this flyland, so the still ambitious commissioning nation wants the flyland very much.  They've let their people starve, but they've bought two tanks and two spheres for the chance to get their hands on the Blood Cell Domino Helix.  You should maybe not let them.";
		paryInformation.Push(strS);
		
		strS = "FUN WITH PHYSICS:  This flyland was purchased by the physicist who was employed by the hematologist that created the flyland modeling the blood cell domino helix.  The physicist created the dominos for the hematologist, who had required that they seem inert, but actually be able to fly quickly to a predetermined destination in the world and then explode.  The physicist suspected they were the real delivery system for the biological weapon the hematologist had created, and that the fleet of old, used spaircecraft the world's military had vaporized was an elaborate red herring.  The physicist didn't care-- the money was very good.  Meanwhile, the dominos he had built got the physicist wondering what the old ping pong ball and mousetrap matrix would work like on a flyland.  So he spent a lot of his earnings building one, replacing the one-shot mousetraps of old with 'shot spots' that forcibly thrust any physical object away from them.  The physicist has said the flyland is just 'fun with physics,' but he wants it back.  He's purchased three spheres because he wants to see what will happen.  He thinks it will be fun to watch, and is doing so by satellite.  Some holocast producer thinks what might happen will make a good network show, so the physicist has been promised holocast royalties to broadcast his satellite observation.  He gets one million solars for every ping pong ball at final rest on the flyland after at least one has fallen over the side.  How much richer the physicist gets is, actually, up to you.";
		paryInformation.Push(strS);
		
		strS = "TEMPLE OF GAEIA:  This flyland was owned by the last great oil baron, who obviously went insane when the planet's oil ran out.   He publicized that he wanted to give back to the people of Earth some of the wealth that Earth ('Gaeia' in the Greek myths, a so-called goddess whom he claimed he actually worshipped) had given him.  He created huge concrete, gold-plated replicas of Kroner coins, claiming the gold had been yielded up by kindly Gaeia.  People with access to a spaircecraft or other personal vehicle were allowed to fly in and chisel off whatever gold they could manage to carry home.  He stipulated that only one visit per person per lifetime was allowed.  He kept low roofs over everything, he said, so people wouldn't be tempted to fly low and crash into his Kroner or temple columns.  He made it well known that anyone who attempted to rob or vandalize his temple would simply never make it back to a continent.  He kept robotic sentries and a deadly robot-piloted Feisar fighter craft, at the ready right in the middle of his flyland, to enforce the threat.   But the whole flyland was a trap.  He actually wanted to punish mankind for its long history of oil-gluttony, somehow forgetting that their gluttony had made him rich.  While victims were chiseling,  the Void Blackbird sentry robots ('Void' because they are void of The Three Laws of Robotics, making them highly illegal) would kill the visitors under cover of the roof tiles.   And if the people got away from the flyland, the Feisar would  get them.  The madman forgot people talk-- no one ever came back from his flyland, and people soon stopped going, though there are billions of solars worth of gold plate (ironically, from Io, not Earth, and therefore illegal) on the flyland.  The Feisar is still there, still ready to fly at ten seconds' notice.  Years after the madman's death in an asylum his heirs rearmed the Feisar with the ridiculously destructive Disassembler, never realizing they were sowing the seeds of the flyland's destruction.  And the Void Blackbirds are still circling there, searching for someone to kill.";
		paryInformation.Push(strS);
		
		strS = "AVARICE AIRPORT:  This flyland was owned by one of the truly bad men of the world.  He operated a wonderful charity named AviAir, and annually raised billions of charitable solars for humanitarian aid.  From this flyland airport he dispatched free supplies to all the desperate corners of the earth.  He had been one of the lucky few who'd won a bid for a flyland meridian slice over the Atlantic Ocean between South America and Africa instead of one over the far-away Pacific.  This made distribution relatively inexpensive to Africa and South America.  He operated a fleet of small, boxy, robot-piloted aircraft, also named AviAir, which could streak to any needy continent in hours.  They were STOL (Short Takeoff and Landing) aircraft which could land and launch in a quarter of a kilometer, expediting aid in hours, not days or weeks.  His proximity, and his aircraft, kept overhead for his charities way down.  His profits were even lower.  Those two often-audited factors brought more donations from cautious donors.  His vast and successful charity was, sadly, a front for his real business, which was weapons smuggling.  The real name of his company, he sneered, was Avarice.  His clients were made to understand that the more suffering they inflicted on their surroundings during their wars, the more aid he would have to bring to their area, and the better supplied with ammunition and weapons he could keep them.  His STOL aircraft avoided airports and their customs agents.  His sterling reputation as a philanthropist kept the customs people from complaining.  This flyland still has hundreds of crates since the First Flyland War.  Those having arms and ammunition also have beacons to draw fire from his last four Avarice aircraft, which are standing by on the flyland to destroy evidence if need be.  He's using their lasers to keep the Utopians at bay too.  He's recently bought a sphere to protect the aircraft from you until they can launch.  If they do launch, they'll circle back at high speed and use those highly illegal, incredibly dangerous lasers on the crates.";
		paryInformation.Push(strS);
		
		strS = "WOODLAND:  This flyland was owned by a 'sportsman/hunter' who had inherited old money.  Some sportsman...  He loaded this tiny, half-kilometer-square replica of a woodland with deer, moose, elk, caribou, bear, wolves, badgers, wolverines-- anything that could survive on this flyland and bring him sport to hunt and kill.  He used infrared sensors, cameras and other sensing devices, and shot them with a laser weapon so he didn't have to lead them one centimeter.  To the animals' advantage, though, they had-- nothing.  It was slaughter, plain and simple.  Then the so-called sportsman/hunter went after bigger game.  Grizzlies and pumas, for awhile.  It was no different.  Finally he went after the biggest game of all-- people.  He started with some homeless man who happened to be loitering near his hotel just as he was heading for this flyland.  The unfortunate bum spat on his limousine and cursed him drunkenly.  Grabbing the opportunity-- he had put out the word to the underground that he was looking for a worthy target-- he bundled the still fit-looking drunk into his limo and had his driver bring him to this flyland.  He fed the homeless man and waited until he was sober.  Then the hunter dressed the man warmly and let him select a weapon.  The man considered a bow and quiver of arrows, then put them down, to the hunter's disappointment.  The bow was rigged to fail.  Instead the man selected a quality hunting knife.  From the instant he claimed the weapon, the clock started running.  Twenty-four hours later, the hunter came after him.  It turned out the drunk was not a drunk.  He was a conservationist from the Cherokee Nation who'd tricked the hunter into kidnapping him.  He got the hunter when he was crossing this flyland's river on a fallen tree.  The Cherokee had been clinging to its underside, hiding from the heat sensors because he was mostly underwater.  The chauffer flew the Cherokee home, not the hunter...  The hunter's two grandsons bought two spheres each to get the flyland back.  They want to kill things too.";
		paryInformation.Push(strS);
		
		strS = "SKITTLES GAME:  This flyland is a gigantic replica of the wonderful old Skittles game from five centuries ago.  Its owner had the game when he was a boy and loved it, but he built the flyland to be a betting game so he could make some money.  This is one of the few flylands that was ever financed, but this one paid off hugely for its owner.  It is addictive to gamblers, who place bets every round, and a round can follow the previous in a few seconds or a few minutes or anything in between.  The fifteen pins have point values according to their starting positions.  They get knocked down by a high-energy top.  The players can bet on the round's final score, or on the final pattern of fallen pins or pins left standing. There's little time to think-- the pins and top are maglev'd back into place and the next round starts in just seconds.  The low gravity of the flyland makes the physics of the game possible on that scale.  It was long believed that it was impossible for the house to cheat, since the game was based on pure physics.  The flyland's owner did, however, get caught cheating.  He tracked the bets placed and used magnets just under the false surface of the flyland-- you'll notice it is a little thicker than most-- to influence the top to achieve the score least betted on that round.  Gamblers would watch each round by satellite, until this flyland's owner got caught cheating.  The governments took away his air-time.  The robotic flyland still operates, and illegal satellite images are still sent down for illegal gamblers, but the flyland's owner doesn't make any money from those activities so he wants his flyland back to stop them.  He's putting forth a tank and a sphere to do that, but really hopes you'll get hit by that top or a flying pin.";
		paryInformation.Push(strS);
		
		strS = "BALD MOUNTAIN:  This flyland was created by the man who did the hostile takeover of the Hologramagic Corporation several decades ago.  The company's assets, his moral decrepitude and the content he broadcasts have made him the holocast industry leader.  His critics, because of that content, wrongly call him the Prince of the Power of the Air.  He mockingly responds that power is right, Hologramagic broadcasts almost a billion watts of power solar-system-wide, but no, he only WORKS for the Prince.  He doesn't understand that he is right.  To further mock his critics-- fooled yet again by the real Prince-- he says he built this flyland to be a tribute to the Prince.  He built 'Bald Mountain,' referring to the home of Chemabog, god (that is, demon) of the night in slavic mythology, as an excuse to create what was until recently the world's largest hologram.  Adding to the flyland's mystique, he built the fiery Pit of the demon at the root of the mountain, as per the myth.  He doesn't know that Chemabog accepted the invitation to take up residence and needs to be dismissed.  You can fly into the mountain-- just find the right corner-- so you've got the job.  You are going to need some help to dismiss a demon ]:-{ so watch for our help 0=-) within budget, of course.  Flares don't do ANYthing on that mission, so just save them until you need us and are close enough to signal us for help.  Speaking of flares, though, intended as more  mystique, the flyland was populated with mutant fire-eye bats.  They prey on Utopians.  They need to go too.  That mission flares can help with!  The trillionaires are sending no assets.  Too scared.  Rightly so.";
		paryInformation.Push(strS);
		
		strS = "PYRAMID:  This flyland is very weird.  It is a vast pyramid, largest in the world thanks to modern technology and a-grav, though it cannot compare to the originals for engineering precision.  Its owner would have the world believe it is populated by the angry spirits of the so-called 'magicians of Egypt' that stood against Moses with their sorcery, who were eternally punished for their wickedness.  It isn't;  those people had the same shot at redemption every other Gentile got B.C., and took it.  The flyland's occupants are just highly illegal robots because they are not programmed with The Three Laws.  They are armed with ancient cutting weapons and know how to use them.  They've got to go...  They open the pyramid only at the full moon-- you can find their opening on the edge facing the moon-- and lure the Utopians in, where they murder them.  Their leader, 'the mage,' stands on the pinnacle and slaughters Utopians if it can.  It is armed with 'brimstone,' pellets of super-dense matter mined from near the core of the earth and weaponized because of its peculiar gravity effects.  You'll find you'll be recalibrating your a-grav rings frequently when you touch the pyramid or if the brimstone gets near you.  Otherwise you may hit the pyramid at high speed and die.  The pyramid tunnels are dark and disorienting.  Take a spotlight when you go in.  Don't forget about breadcrumbs!  It is a mystery to most why the flyland's owner built the pyramid.  Some know, and it is a very bad reason.  He isn't sending any trillionaire weapons; the mage would destroy them in a minute.  He just wants the Utopians dead and gone, which seems inevitable, and shakes his head at the threat you supposedly present.  Of course he doesn't know Who's backing you up.";
		paryInformation.Push(strS);
		
		strS = "BEEHIVE:  This flyland is owned by Mr. Dark, the industrialist who created most of the Solar System's robotic non-wheeled exploratory and mining vehicles.  He's a trillionaire leader against the Utopians, owned many flylands, and is now your most emphatic sworn enemy.  Dark created the robotic 'bees' of this flyland early in his career.  He was trying to make robots that emulated insects in every respect-- hence the big tree and flowers.   His plan was to find a way to circumvent the human-protecting Three Laws of Robotics so his machines could mine rapaciously.  His pious argument was, 'Nature supersedes The Three Laws, so if they think like real bees, who is Man that he can overstep Nature by forcing The Three Laws upon them?'  Dark lost the argument in court, and the bees are condemned to the flyland, though he vengefully secretly programmed them to attack the nearest cities.  That didn't work either.  They won't go far from their hive while its 'queen' inside 'lives.'  Be very careful, the bees are extremely protective of the hive and any intruder is aggressively attacked.  Mr. Dark wants his flylands back.  He very much wants to kill you and hopes his bees and spheres will do so.  Please recall that he owns the main Sphere factory-- he is launching an even dozen spheres to conquer the flyland.  How can you prevail against two hundred giant bees and twelve spheres?  Think about it...";
		paryInformation.Push(strS);
		
		// Pads the list from its current length, 20 after the pushes above, up to exactly 100
		// entries with one shared "locked" message, matching the 80 "Locked" names. If more
		// briefings are added, the loop just starts later, so the total stays 100 as long as there
		// are no more than 100 briefings.
		for (intA=paryInformation.length;intA<100;intA++) {
			paryInformation.Push("LOCKED:  Purchase the key for this group of flylands separately.");
		}
		// The cast is needed because UnityScript.Lang.Array indexing returns object.
		pstrInformation = (string)paryInformation[pintFlylandIndex];
		
		// Non-generic GetComponent. It needs an AudioSource on this same GameObject, otherwise the
		// cast gives null and the next line fails.
		pausAudio = (AudioSource)GetComponent(typeof(AudioSource));
		// Resources.Load finds assets by path under any folder named Resources. Here it loads the
		// clip "themesong" inside an "Audio" subfolder.
		pausAudio.clip = (AudioClip)Resources.Load("Audio/themesong");
		// Playback starts at whatever volume the AudioSource was given. With pbooMusicFade false,
		// FixedUpdate then raises or clamps it toward pfltMusicVolume.
		pausAudio.Play();
		
		// RectangleDefine reads pstrInformation and all three story strings, so it has to run
		// last.
		StorySetup();
		RectangleDefine();
	}
	
	/// <summary>
	/// Estimates the pixel height a text will need at a given wrap width. It sums a fixed width for
	/// each character, divides by intWidth to get lines, adds one line, scales by pintFontHeight
	/// and adds intBorder. For example, "Hi." gives 9+2+3 = 14 pixels; at width 1000 that is
	/// 14/1000 = 0 lines, plus 1 is 1, and 1*21 + 2 = 23 pixels with border 2. A zero intWidth
	/// raises DivideByZeroException in the integer division.
	/// </summary>
	public int CalcHeightFromString(string strIn,int intWidth,int intBorder) {
		int intA;
		int intX;
		string strS;
		int intTextWidth;
		int intHeight;
		
		// Total estimated width of the whole text in pixels. On an empty string it stays 0, and the
		// result is one line's height plus the border.
		intTextWidth=0;
		
		// Reads one character at a time as a one-character string so the string switch below can
		// match it.
		for (intA=0;intA<strIn.Length;intA++) {
			strS=strIn.Substring(intA,1);
			// Width table in pixels per glyph. Capitals are mostly 8-12, narrow glyphs like i, l,
			// ! and ' are 2-3, and the space is 2. Every estimate in the layout changes if these
			// numbers do.
			switch (strS) {
				case " ":
					intX=2;
					break;
				case ",":
					intX=3;
					break;
				case ".":
					intX=3;
					break;
				case "?":
					intX=8;
					break;
				case "!":
					intX=2;
					break;
				case "'":
					intX=2;
					break;
				case "A":
					intX=10;
					break;
				case "B":
					intX=9;
					break;
				case "C":
					intX=10;
					break;
				case "D":
					intX=9;
					break;
				case "E":
					intX=8;
					break;
				case "F":
					intX=7;
					break;
				case "G":
					intX=10;
					break;
				case "H":
					intX=9;
					break;
				case "I":
					intX=3;
					break;
				case "J":
					intX=8;
					break;
				case "K":
					intX=9;
					break;
				case "L":
					intX=7;
					break;
				case "M":
					intX=11;
					break;
				case "N":
					intX=9;
					break;
				case "O":
					intX=10;
					break;
				case "P":
					intX=8;
					break;
				case "Q":
					intX=11;
					break;
				case "R":
					intX=9;
					break;
				case "S":
					intX=8;
					break;
				case "T":
					intX=9;
					break;
				case "U":
					intX=8;
					break;
				case "V":
					intX=9;
					break;
				case "W":
					intX=12;
					break;
				case "X":
					intX=8;
					break;
				case "Y":
					intX=9;
					break;
				case "Z":
					intX=8;
					break;
				case "a":
					intX=8;
					break;
				case "b":
					intX=7;
					break;
				case "c":
					intX=7;
					break;
				case "d":
					intX=7;
					break;
				case "e":
					intX=6;
					break;
				case "f":
					intX=4;
					break;
				case "g":
					intX=8;
					break;
				case "h":
					intX=6;
					break;
				case "i":
					intX=2;
					break;
				case "j":
					intX=4;
					break;
				case "k":
					intX=6;
					break;
				case "l":
					intX=3;
					break;
				case "m":
					intX=9;
					break;
				case "n":
					intX=6;
					break;
				case "o":
					intX=8;
					break;
				case "p":
					intX=6;
					break;
				case "q":
					intX=7;
					break;
				case "r":
					intX=4;
					break;
				case "s":
					intX=7;
					break;
				case "t":
					intX=4;
					break;
				case "u":
					intX=6;
					break;
				case "v":
					intX=7;
					break;
				case "w":
					intX=9;
					break;
				case "x":
					intX=6;
					break;
				case "y":
					intX=7;
					break;
				case "z":
					intX=7;
					break;
				// Anything not listed gets 8 pixels: digits, hyphens, colons, semicolons, quotes,
				// brackets, tabs and newlines. So a newline adds width instead of forcing a line
				// break, and text with many short lines is estimated as fewer, fuller lines.
				default:
					intX=8;
					break;
			}
			// The sum is an int. It would only overflow on texts of hundreds of millions of
			// characters, far beyond anything passed here.
			intTextWidth+=intX;
		}
		
		// Integer division drops the partial last line; the added one stands in for it. For
		// example, 2500 pixels of text at width 1000 gives 2 full lines, so 3 lines are reserved.
		intHeight=(intTextWidth/intWidth)+1;// +1 for word wrap glitch
		// Turns lines into pixels and adds the caller's border. For example, 3 lines with border
		// 50 gives 3*21 + 50 = 113.
		intHeight=(intHeight*pintFontHeight)+intBorder;
		// Floors the result at one line plus border, so a caller always gets room for at least one
		// line of text.
		if (intHeight<(pintFontHeight+intBorder)) {intHeight=pintFontHeight+intBorder;}
		return intHeight;
	}
	
	/// <summary>
	/// Ramps the music volume once per physics step. Inside FixedUpdate, Time.deltaTime returns the
	/// fixed timestep, so the ramp rate does not depend on frame rate. At a quarter of a volume
	/// unit per second, going between 0 and the 0.25 ceiling takes about one second either way.
	/// </summary>
	public void FixedUpdate() {
		if (pbooMusicFade) {
			// A step can take the volume slightly below zero, for example 0.003 - 0.005. The next
			// step sees a value at or below zero and pins it to exactly 0, so the fade ends
			// silent.
			if (pausAudio.volume<=0) {
				pausAudio.volume=0;
			} else {
				// With the default 0.02 s fixed step this subtracts 0.005 per step, so 0.25
				// reaches 0 after about 50 steps, or one second.
				pausAudio.volume-=Time.deltaTime/4;
			}
		} else {
			// Fading in mirrors the fade-out. Any volume at or above the ceiling, including a
			// higher value set in the scene, is snapped to pfltMusicVolume, and lower values rise
			// by the same step until they reach it.
			if (pausAudio.volume>=pfltMusicVolume) {
				pausAudio.volume=pfltMusicVolume;
			} else {
				pausAudio.volume+=Time.deltaTime/4;
			}
		}
	}
	
	/// <summary>
	/// Draws exactly one window per GUI pass depending on pbooStory. The two windows use different
	/// IDs (0 and 1) so that switching between them does not mix up IMGUI's per-window state.
	/// </summary>
	public void OnGUI() {
		if (pbooStory) {
			// The title bar carries the reading instructions. The right-click it mentions is what
			// the Fire2 check in OnGUIStory detects. The returned rectangle is stored back, as
			// GUI.Window expects, so the window keeps its position between calls.
			prctStoryBackground=GUI.Window(1,prctStoryBackground,OnGUIStory,"The story is in three blocks.  Use the mouse scroll wheel or drag the sliders on the right to read.  RIGHT-mouse-click when done with the story.");
		} else {
			// The level name is joined into the title bar, so a locked index shows "Locked" here.
			prctBackgroundSplash=GUI.Window(0,prctBackgroundSplash,OnGUISplash,"The Flyland Wars: Counterattack of the Trillionaires.  Try to rescue the Utopians on the flyland named "+pstrFlylandName);
		}
	}
	
	/// <summary>
	/// Window callback for the splash: three buttons in one row and the briefing label below them.
	/// GUI.Button returns true only on the pass in which the click is released, so each action
	/// fires once per click.
	/// </summary>
	public void OnGUISplash(int intID) {
		// Opens the story window and starts the music fade together. OnGUIStory resets both flags
		// to go back.
		if (GUI.Button(prctStoryButton,"Read the story")) {
			pbooStory=true;
			pbooMusicFade=true;
		}
		// Loads the scene whose name is the level index as text. For example, index 3 loads the
		// scene named "3", so each level scene must be named by its number and be included in the
		// build.
		if (GUI.Button(prctGoToTheFlylandButton,"Go to the Flyland")) {
			Application.LoadLevel(pintFlylandIndex.ToString());
		}
		// Application.Quit ends a built player. It has no effect when playing in the editor.
		if (GUI.Button(prctQuit,"Quit the Game")) {
			Application.Quit();
		}
		
		// The label wraps within prctInformation, whose height came from the briefing estimate.
		// Text longer than the estimate is cut off at the bottom edge.
		GUI.Label(prctInformation,pstrInformation);
	}
	
	/// <summary>
	/// Window callback for the story: three independent scroll views, one per story block, stacked
	/// top to bottom, plus a right-click check that closes the window.
	/// </summary>
	public void OnGUIStory(int intID) {
		// The content rectangle is the text area's own rectangle, so the scroll range is exactly
		// the estimated text height minus the viewport height. A vertical scrollbar only appears
		// when the estimate is taller than the viewport.
		pvc2ScrollView1=GUI.BeginScrollView(prctStoryViewport1,pvc2ScrollView1,prctStoryText1);
		// A TextArea returns the possibly edited string, and the result is written back. Typing
		// changes the displayed story until the scene unloads, but the rectangle heights were
		// fixed in Start and do not change with edits.
		pstrStory1=GUI.TextArea(prctStoryText1,pstrStory1);
		GUI.EndScrollView();
		
		// Second block, laid out the same way. It has its own scroll offset, so each block keeps
		// its own reading position.
		pvc2ScrollView2=GUI.BeginScrollView(prctStoryViewport2,pvc2ScrollView2,prctStoryText2);
		pstrStory2=GUI.TextArea(prctStoryText2,pstrStory2);
		GUI.EndScrollView();
		
		// Third block, which also holds the padding lines added at the end of StorySetup.
		pvc2ScrollView3=GUI.BeginScrollView(prctStoryViewport3,pvc2ScrollView3,prctStoryText3);
		pstrStory3=GUI.TextArea(prctStoryText3,pstrStory3);
		GUI.EndScrollView();
		
		// Fire2 is the input-manager button the window title calls right-click. GetButtonDown
		// stays true for the whole frame, so repeated GUI passes in that frame just set the same
		// false values again. Clearing pbooMusicFade makes FixedUpdate bring the music back up.
		if (Input.GetButtonDown("Fire2")) {
			pbooStory=false;
			pbooMusicFade=false;
		}
	}
	
	/// <summary>
	/// Computes every rectangle once, from the current screen size and the text estimates. It runs
	/// only from Start, so a later window resize does not move or resize any control. It needs
	/// pstrInformation and the three story strings to be set beforehand.
	/// </summary>
	public void RectangleDefine() {
		// Text width for the story areas: the screen width minus three borders. The viewports
		// below are one border wider, which leaves room for the vertical scrollbar. For example,
		// at 1024 wide the text is 1000 and the viewport is 1008.
		int intTextAreaWidth=Screen.width-(pintFontBorder*3);
		
		// Cast to float before dividing so that odd screen widths keep the half pixel.
		pvc2MM.x=(float)Screen.width/2;
		pvc2MM.y=(float)Screen.height/2;
		
		// Window height is the briefing estimate measured at full screen width, with a border of
		// two text lines plus one padding (2*21 + 8 = 50) for the title bar and button row. For
		// example, a briefing estimated at 5000 pixels on a 1024-wide screen gives 5000/1024 = 4,
		// plus 1 is 5 lines, and 5*21 + 50 = 155 pixels.
		prctBackgroundSplash=new Rect(0,0,(Screen.width),CalcHeightFromString(pstrInformation,Screen.width,2*pintFontHeight+pintFontBorder));
		
		// Left button, 19 average characters wide (152 pixels) and one line plus padding high (29
		// pixels), inset one border from the left edge.
		prctStoryButton=new Rect(pintFontBorder,pintFontHeight,pintFontWidth*19,pintFontHeight+pintFontBorder);
		// Centred button: it starts 9 character widths left of centre and is 18 wide, so its
		// middle sits on pvc2MM.x. On a 1024-wide screen it spans 440..584.
		prctGoToTheFlylandButton=new Rect(pvc2MM.x-(9*pintFontWidth),pintFontHeight,pintFontWidth*18,pintFontHeight+pintFontBorder);
		// Right-aligned button, 14 characters (112 pixels) wide, ending one border from the right
		// edge. On a 1024-wide screen it starts at 904.
		prctQuit=new Rect(Screen.width-(14*pintFontWidth)-pintFontBorder,pintFontHeight,14*pintFontWidth,pintFontHeight+pintFontBorder);
		// The label starts three lines down and takes the rest of the window height. In the
		// 155-pixel example above that leaves 155 - 63 = 92 pixels for the text.
		prctInformation=new Rect(pintFontBorder,pintFontHeight*3,(Screen.width-(2*pintFontBorder)),prctBackgroundSplash.height-(pintFontHeight*3));
		
		// The story window covers the whole screen, which hides the splash while the story is
		// being read.
		prctStoryBackground=new Rect(0,0,Screen.width,Screen.height);
		// Each story block is measured separately at the text width with a 2-pixel border. These
		// heights become the scroll content heights inside the viewports.
		prctStoryText1=new Rect(0,0,intTextAreaWidth,CalcHeightFromString(pstrStory1,intTextAreaWidth,2));
		prctStoryText2=new Rect(0,0,intTextAreaWidth,CalcHeightFromString(pstrStory2,intTextAreaWidth,2));
		prctStoryText3=new Rect(0,0,intTextAreaWidth,CalcHeightFromString(pstrStory3,intTextAreaWidth,2));
		// First viewport starts one line down, below the window title, and is a third of the
		// screen high minus 2. Screen.height/3 is integer division, so at 768 high each viewport
		// is 254 pixels.
		prctStoryViewport1=new Rect(pintFontBorder,pintFontHeight,Screen.width-(pintFontBorder*2),(Screen.height/3)-2);
		// Rect is a struct, so this assignment makes an independent copy. Only y is then changed,
		// which gives the same size and x position.
		prctStoryViewport2=prctStoryViewport1;
		prctStoryViewport2.y=prctStoryViewport1.y+prctStoryViewport1.height+2;
		// Each viewport starts 2 pixels below the one above. With a 768-high screen the three
		// start at y = 21, 277 and 533.
		prctStoryViewport3=prctStoryViewport1;
		prctStoryViewport3.y=prctStoryViewport2.y+prctStoryViewport2.height+2;
	}
	
	/// <summary>
	/// Builds the three story blocks from a fixed 44-slot paragraph array. It fills the slots in
	/// order, pads any leftovers with blank lines, then splits the slots 0..14, 15..27 and 28..43
	/// into pstrStory1, 2 and 3. pstrStory1 is appended to with +=, so running this twice would
	/// double the first block, while the other two are reassigned.
	/// </summary>
	public void StorySetup() {
		int intA;
		// Starts at -1 so that the increment before each assignment puts the first paragraph in
		// slot 0. After the last paragraph it ends as the next free slot.
		int intX=-1;
		// 44 slots in all. 41 are filled with text, which leaves 41..43 for the padding loop. More
		// than 44 paragraphs would raise IndexOutOfRangeException.
		string[] aryS=new string[44];
		string strS;
		
		intX+=1;
		// The two heading lines are centred by leading spaces and end with their own newline. The
		// split loop adds another newline, so each is followed by a blank line.
		aryS[intX]="                                                                The Flyland Wars\n";
		intX+=1;
		aryS[intX]="                                                  Counterattack of the Trillionaires\n";
		intX+=1;
		// Each paragraph is one long string with a leading tab for indent and no inner newlines.
		// The text areas wrap it, and CalcHeightFromString counts the tab as one 8-pixel
		// character.
		aryS[intX]="\tThree generations ago the habitable solar system was completely colonized by Earthlings.  All the other rock planets-- Mercury, Venus, Mars and the planetoid Pluto-- and all of their moons, of which there are dozens, plus hundreds of asteroids, had domed cities growing up on them like crystalline warts.  Mining 'The Rocks,' as they were called, was the main purpose for colonizing them, of course.  Not one of them was pleasant to live on, though all were uniquely beautiful.  Only Earth, placed perfectly, miraculously, in an orbit around Sol that could sustain carbon-based life, was pleasant.  Most people-- billions of them-- still stayed on that perfect planet, and drove the economy of the whole solar system.  But a billion more people had taken to space, most in small hydrogen-fueled spacecraft resupplied on the fly by solid-fuel robotic fetcher rockets launched from Luna that could cross the whole solar system in a month.  And it was a good thing that those spacemen dared to go into the Solar System, because they returned to Earth and sold to a needy world the vast mineral wealth of the rock planets, moons and asteroids.  Some of those spacemen, and some of those Earthlings that supported the spacemen, became immensely wealthy in the process.";
		intX+=1;
		aryS[intX]="\tOne such Earthling, Lonar Utop, once an engineer at Spaircecraft, Inc., makers of the first and widest-selling hydrogen spacecraft, had gone off on his own to form a start-up company based on an idea he had.  He knew that every element has a resonance disaster frequency.  Bombarded at a particular precise frequency by a force, be it sound waves or particle-beam pulses or photons or quarks, the element absorbs most of the MC squared energy that strikes it and cannot dissipate the energy-- so the element decoheres.  With a bang.  Utop liked to say his idea was to make his fortune using the opera singer and the crystal goblet phenomenon, writ large.  He soon began to wonder if it was only elements that were subject to resonance disaster.  He began to research the application of cohesive light energy, using a LASER that described a plane segment, to see if he could affect gravity itself.  As every school child now knows, he succeeded beyond his wildest dreams.  His plane segment LASER reduced gravitational force 'above' it to chaos.  Gravity had only human-controlled effect on objects just above the plane segment.";
		intX+=1;
		aryS[intX]="\tOf course his inventions revolutionized the whole Solar System.  Giant spacecraft, able to transport much more of the mineral wealth from The Rocks, could be driven, almost for free and at greatly increased speeds, using the vectored LACK of the otherwise all-permeating gravitational force of Sol.  Lonar Utop, keeping tight control of his invention's secret as long as he could, which was over a decade, became the first trillionaire in the solar system because a-grav was used everywhere, for almost every kind of transportation as large or larger than a train locomotive.";
		intX+=1;
		aryS[intX]="\tHe was also one of the solar system's more eccentric inhabitants.  Some say that his name was prophetic, others that his name actually affected his life-choices.  Lonar Utop didn't like to be around people.  He felt sorry for them, for one thing.  'Why,' he often wondered in his writings, 'can people not get control of their surroundings?'  His critics devolved his name into 'Loner,' naturally.  He created the first anti-gravity flyland just so he could be alone on the overcrowded planet Earth.  That was his first attempt at utterly controlling his environment.  Half a kilometer square, his flyland sat two kilometers above the equator in the middle of the Pacific Ocean as if it were grounded on bedrock, powered by the infallible gravity of Earth, yet defying that same gravity.  Utop  invited a few hundred very wealthy elitists to live with him on his flyland, 'in perfect control' of everything.  They even turned down the gravity of the flyland a little, so that they could live longer and in more freedom from the aches and pains brought on by age.";
		intX+=1;
		aryS[intX]="\tAgain, it was inevitable that the inhabitants of Utop's flyland be called Utopians.  But more than that, led by Utop himself, they tried really hard to make their flyland an actual utopia.  Utop wanted it to be a shining example for all 'lesser' earthlings to get control of their surroundings.  Most 'lesser' earthlings were disenchanted with Utop's philosophy.  There was a decade-long war of words between Utop's elitists and the world's public-- those who cared what he thought, anyway.  But pretty much the whole world sooner or later became pretty tired of him and his elitists.  'Give ME a trillion solars and see if I don't control my surroundings better!' was the popular sentiment.  Angry that his messianic message of 'complete control' was being scorned, Utop decided to leave the 'squalid planet' altogether.  ";
		intX+=1;
		aryS[intX]="\tOf course there were other factors that affected his decision to leave also.  Sinful human nature among the elitists had pretty much spoiled the utopia, as it had every other utopian attempt in history.  We can summarize the excesses of the elitists with the word, 'Gomorrah.'  Utop feared that the reality of his failed utopia would become known to his critics while he lived and embarrass him terribly.  But the main problem he faced was overcrowding.  Thanks to the paradisical lowering of gravity on the flyland, he had two generations of people he didn't like anymore living with him, and he couldn't get rid of them.  They were too weak to live in normal Earth gravity!  Utop decided to pack the whole bunch of them off to a gargantuan space station he bought with a healthy chunk of his fortune.  He placed the space station in orbit around the sun, directly opposite the earth, as a gesture of disdain for the planet.  He made the space station, named Utopia Lonar, so luxurious, so technically advanced and so beautiful that in the end he succumbed to the temptation to live there himself.  Lonar Utop died alone in his palatial room of his space station, a cranky, crabby, critical old man with more useless money than anybody since Solomon.";
		intX+=1;
		aryS[intX]="\tMeanwhile, back on Earth, Utop's flylands were becoming popular toys for the very extraordinarily rich.  Half a kilometer square, they could carry any load devised by the human mind that could be packed into such a large area, because the whole load could be rendered weightless.  A flyland is only two meters thick.  Enclosed within it is a planar device that continuously disrupts local gravity, allowing only a human-determined amount to affect objects on, over or very near to the flyland.  Because a flyland is fundamentally a toy, the trillionaires of the solar system who could afford one used their imaginations to surface their flylands.  It is amazing, the excesses unlimited wealth can cause a human mind to come to.";
		intX+=1;
		aryS[intX]="\tA generation after Lonar Utop invented a-grav, the solar system had not improved on it much.  There was this kid-- and yes, I mean you, my friend-- who squandered a brilliant mind on computer games until suddenly this fascination with a-grav set in.  You have said in interviews that you were always interested in anti-gravity technology because it had revolutionized the whole Solar System, but you really got fired up when you came across an idea postulated at the dawn of the space age in the twenty-first century by, of all people, a computer game creator.  That crackpot observed that two or more gravitational constants, like Earth's and Sol's, both in motion relative to each other, must apply changing and therefore adjacent or opposing forces to all objects within their overlapping gravitational fields.  He went on to create 3D computer games without bothering to explain in depth how his first-person-shooter's anti-gravity vehicle actually got around.  But that got you to wondering if you could, in fact, 'mess around' with more than one gravitational body at a time, with the intended purpose of actually powering a vehicle in an ever-changing vector.  That would be a big improvement over Utop's clunky old one-way-only planar a-grav junk, you said.  It seems you were right.  Through hard work and hard thinking-- that is, occasionally foregoing your beloved computer games for which you were so famous at winning-- you proved it!  And not only proved it, you formed an application sciences company and implemented it so that it became a propulsion system of limitless energy!";
		intX+=1;
		aryS[intX]="\tThe MARBLE (and even you have sheepishly admitted you force-fitted the words 'Motion Activated Round Battlecraft, Limitless Energy' to the acronym because you loved the Marble Madness 2525 computer game so much) used a-grav technology not even Lonar Utop had dreamed of.  You turned the gravities of separate celestial bodies, in this case Sol's, Earth's and Luna's, into a propulsion system of limitless energy!  You called this limitless energy Motion Activation.  It works by using a-grav to turn off the gravity of all constants but that force pulling in the direction you wish your vehicle to go.  One small portion of the sun's great gravity, as an example, can tow you on an explicit vector at an explicit speed while the Earth and all other gravitational forces are powerless to stop you.  You use the exact opposite gravitational force to pull on another, inner vehicle, both vehicles necessarily perfectly round, so that while one rolls toward the first force, the other keeps the pilot upright and oriented by rolling toward the second force at an equal and opposite speed.  Onboard computers stay busy.  For example, acceleration is limited so that the pilot, a biological entity, doesn't smear up the inner portion of the vehicle.  The MARBLE you invented became the ultimate all-terrain vehicle.  It could 'roll' up a vertical wall.  It could even fly, with an assist from a consumable fuel to help power-boost the a-grav centripators.  This was all huge news to everyone.  Your face was still on the container of the latest 'Solar System Science Hologramagazine' when you were contacted by some of the wealthiest men in the Solar System about the Utopian problem.";
		intX+=1;
		aryS[intX]="\tLonar Utop's Utopia Lonar utopia had collapsed.  Ironically, a spacecraft arriving from Earth carried in someone with an exotic disease Utop's medical people had somehow failed to inoculate the Utopians against.  The disease ravaged the space station.  The surviving Utopians had to leave.  But to go where?  There were tens of thousands of them by this time.  The pods on the space station had quadrupled over the years, and it was still overcrowded.  The Utopians had kept the gravity low, so they couldn't physically come to Earth uncrippled, which planet their culture pretty much despised anyway.  None of the colonies around the Solar System wanted them or could support them.  There really was only one solution for them, and they took it.  They invaded Earth, and took over its 99 flylands.";
		intX+=1;
		aryS[intX]="\tUtopian planar a-grav had advanced to the point where they could actually build it into vehicles smaller that earthbound locomotives.  They'd built a fleet of warcraft over the years, mostly to repel the ever-increasing hoards of space pirates that constantly attempted to loot their vast wealth, since they still mostly controlled the a-grav industry.  They quickly converted their a-grav 'tanks,' armed with the awesome Blastar, along with other more exotic weapons of war, to fight on flylands.";
		intX+=1;
		aryS[intX]="\tThe technology of the flylands was distrusted by virtually all of the Earth's governments.  Should one plummet to earth, it could literally flatten a small town, or shatter the center of a cosmopolitan center.  Flylands were forbidden across the earth's airspace except over the oceans.  Each flyland was, is, assigned an island-free meridian over which it must hover.  It can slide up and down its meridian as its owner pleases in order to optimize its weather conditions.  Since the assigned meridian is always over international waters of an ocean, far from any land, it is also not governed by any nation's government, or by international law.  The trillionaires often used this lawlessness to their own advantage, usually to the regret of the governments whose laws they ignored.  ";
		intX+=1;
		aryS[intX]="\tIn turn, the governments of the world ignored the plight of the trillionaires when the Utopians invaded their flylands.  The trillionaires could not buy enough weaponry to repel the high-tech Utopians because the governments COULD forbid their residents from selling armament to the trillionaires, and passed many an adamant law accordingly.  In any case the Utopians argued that their leader, Lonar Utop, had invented the flylands in the first place and had not sold the patents, so the flylands were really theirs, not the trillionaires'.  The governments shrugged and let them invade.  The Utopians' invasion, The Flyland War, soon to be known as The First Flyland War, was an unmitigated success, and all the trillionaires were booted off their own flylands.  And that was that.";
		intX+=1;
		aryS[intX]="\tThat is never that with trillionaires until they have their own way, as long as money talks.  They came to you with a plan, and a towering pile of money.  They understood the potential of your MARBLE.  It was an ATV, not really a battlecraft at all, that was a marketing ploy, so you weren't forbidden to sell a bunch of them to the trillionaires.  But it COULD be converted to a battlecraft, once sold.  The trillionaires offered you said tower of money if you'd use your technology to liberate their flylands for them.  They agreed to pay you to figure out how to turn the MARBLE into an actual battlecraft.  Then they'd buy a bunch of them and convert them themselves.";
		intX+=1;
		aryS[intX]="\tHowever, things did not exactly go according to plan.  To get your MARBLE to work as a battlecraft, you had to buy some extremely costly ttanio-einsteinium alloy.  You also had to install another invention, a magnesium pellet projector-- not surprisingly also conceived of by that long-ago computer game programmer, probably because he was too lazy to create a 3D projectile other than a sphere, which was a geometric primitive mesh used in his Unity3D software.  (This was before Unity3D took over the 3D world, but they were working on it.)  Nonetheless, that weapon made sense!  Magnesium pellets burn at intense heat which puddles metal in milliseconds.  Getting hit by a dozen pellets or so encourages folks on even the most durable machines to abandon ship in a hurry.  Nobody gets hurt except maybe from panic.  The magnesium pellets suited you personally.  You don't kill people, for money or otherwise.  They get out and walk, though, when your magnesium pellets melt their machinery's workings to goo.  ";
		intX+=1;
		aryS[intX]="\tWeaponizing the MARBLE took lots and lots of money to develop.  By the time you got your MARBLE to be a working battlecraft, and working wonderfully, you'd burned through the whole R & D budget and only had a single battle-ready prototype MARBLE.  It was time to negotiate a new contract.";
		intX+=1;
		aryS[intX]="\tThe trillionaires agreed to pay you to take your prototype to war.  There was no law against that.  You just couldn't sell it to them to take to war.  You negotiated a pay-as-you-win agreement.  The owner of each flyland would pay you a billion solars once the flyland was liberated.  The owner would also provide your MARBLE pilot the resources required to liberate that flyland, delivered as needed during the battle via Globular Energized Matter gems, where (for other readers than yourself who live under a rock and don't know this), the space is removed from atoms.  Matter is later reconstructed by the onboard pico-processors from compressed lattices of atomic material (neutrons, protons, electrons).  GEMs are used for remote distribution; that is, they are used to distribute materiel throughout the Solar System. They are pretty pirate-proof.  Nobody can even see them without a decoder which makes them seem to shine in different colors.  They are shot at more than 0.1C toward some destination and can traverse the whole Solar System in about twenty-one days.  They're expensive, though, which is why you needed the trillionaires to finance and provide them to the flylands as needed.  The MARBLE was already designed to collect required resources by rolling over them.  You had to retrofit it to pick them up in GEM format, like collecting shiny jewels in some cheesy 20th Century computer game.";
		intX+=1;
		aryS[intX]="\tOnce again, things did not exactly go according to plan.  You searched the world over for the best possible pilot for your MARBLE.  Only a few people were willing to face the Utopian tanks and other exotic weapons, because the Utopians had no compunctions about killing inferior Earthlings, like, say, MARBLE pilots, to keep their captured flylands and survive.  Even fewer potential pilots had the skills to competently run the simplified controls of the MARBLE, which were designed for the quick reflexes and intuitive response time of a seasoned computer game player.  When the search was over, you'd found your pilot, though.  It was you, a world-class gamer who was highly motivated to win this Second Flyland War, and who knew the MARBLE inside-out.  So you went to war, all alone, with your MARBLE and the promise that the trillionaires would keep you supplied.  ";
		intX+=1;
		aryS[intX]="\tThat's when you discovered that there's nobody more stingy on the planet than someone who can't stand to cut into his vast fortune.  You barely ever got the promised resources you needed when you needed them, and they were never plentiful.  Worse, more than a few trillionaires told you they'd gotten their flyland back, thanks to you, and really, what were you going to do about it if they didn't pay you the billion?  Use your MARBLE on them?  You didn't kill people, remember?  That happened so much that, while you'd done the impossible and seemed to be ready to win the Flyland Wars by destroying almost all of the Utopian armament, you'd somewhere along the line started to rethink your position on this war.  The Utopians, arrogant elitists now as they had always been before, were still people, homeless people who could not survive anywhere in the Solar System EXCEPT on a flyland.  Meanwhile, the trillionaires were a bunch of intensely greedy people who had promised you incredible wealth but had pretty much cheated you on the deal.  What was the right thing to do here, you wondered.  Have mercy on those needing mercy, or have vengeance on those who had deprived you of something you'd greedily coveted?";
		intX+=1;
		aryS[intX]="\tIt seemed like a no-brainer to a brain like yours.  BOTH.  Do both.  Have mercy on the Utopians by letting them take back the flylands, and have revenge on the trillionaires by letting the Utopians win The Second Flyland War.  Though the Utopians were nearly weaponless now because of you, they were still on the flylands.  You could just call it quits, use the several billion you had collected to keep your company going, and kiss off the greedy, rotten trillionaires.  That would work!";
		intX+=1;
		aryS[intX]="\tIt did work, for awhile.  The Utopians redistributed their last remaining weaponry among the flylands, used their unbelievable wealth to buy a few more from outworlders who did not have to regard Earth's international laws, and prepared to defend their places on the flylands against the inevitable counterstrike of the trillionaires.  Many of the flylands were just terrible for self-sufficient survival, but the Utopians all shared among themselves.  It tempered their ill-will toward Earthlings when charitable donations came flooding in from all over the planet.";
		intX+=1;
		aryS[intX]="\tAn angry trillionaire, however, is a terrible enemy.  You now had almost a hundred angry trillionaires as enemies.  You didn't stand a chance.  They trumped up a lot of complaints about MARBLE safety and bribed a lot of people to win a lot of lawsuits against you.  They took your company away, and they took your MARBLE away...";
		intX+=1;
		aryS[intX]="\tYou were on the streets, figuratively speaking.  You had three assets remaining.  First, you had a few dozen million solars stashed away for emergencies, which this loss of your company and your product surely qualified for.  Second, you had a small group of loyal scientists and other former employees you could call on for new research and development.  Third, you had a dozen metal rings of various diameters, the product of an absolute top-secret enterprise the trillionaires knew nothing about.  No one did, except the aforementioned small group of friends.  The rings fit perfectly around your forehead, neck, chest, waist, upper arms, forearms, lower thighs and ankles.  They were shiny silver, very pretty.";
		intX+=1;
		aryS[intX]="\tThe trillionaires used their powerful influence to cause the governments of the world to become suspicious of the Utopians.  They cited the recent war and described the dread effectiveness of the tanks.  In fact they weren't very effective at all, but telling the truth was not on the trillionaires' agenda at the moment.  They persuaded the governments that the Utopians could turn those weapons on the nations of the earth in a crippling surprise attack from on high, and might actually conquer the world.  The truth was, of course, that the militaries of those nations could obliterate all the flylands and all the Utopians between their tea and crumpets, or whatever.";
		intX+=1;
		aryS[intX]="\tIn any case, the trillionaires prevailed upon the governments to demand that the Utopians surrender their weapons in exchange for recognition as a nation without borders.  That would afford them the world's protection.  There was one exception to that protection, as there was to the offered protection of any other nation on Earth.  Should civil war break out among the Utopians, no other government would support or protect any faction among the Utopians.";
		intX+=1;
		aryS[intX]="\tThe Utopians were very reluctant to surrender their weapons.  Civil war was impossible, of course, but they wanted and needed recognition as a nation, and they were in mortal fear of the trillionaires and wanted restraints against them.  Reluctantly, very reluctantly, the Utopians agreed to trade their weaponry for world citizenship.  Their remaining tanks were carted away, and a new nation named Flylands of Utopia came into being.  Their flag bore 99 squares.  They were safe.";
		intX+=1;
		aryS[intX]="\tRight.  The confiscated tanks went straight to the factory of one Mr. Damien Dark, the trillionaire responsible for most of the machinery used for exploring The Rocks, and a great deal of the mining equipment as well.  That is, his company was very competent.  His people went to work to duplicate the tanks down to the tiniest detail.  Then they simulated battlescars on the bogus Utopian tanks and painted either of two insignias on them.";
		intX+=1;
		aryS[intX]="\tDark's company, along with a few others, had already replicated your battle-ready MARBLE many, many times over, titanio-einsteinium and all.  They added a twist, though.  Their 'spheres,' they called them, were robot-controlled instead of human-piloted.  That left room for much more ammunition than your human-piloted MARBLE could carry.  Plus the spheres could accelerate and turn faster, and fight with reckless abandon, since there was no human to withstand g-forces or to fear for his life while in combat.  The spheres were painted all kinds of colors so they could not be identified as belonging to anybody in particular.  They are formidable weapons, and there are hundreds of them.  Had any of this been known to the Utopians, they wouldn't have been feeling safe at all.";
		intX+=1;
		aryS[intX]="\tThat's where I come in.  I work for a secret agency you've never heard of.  You'll have to trust me on this, but we're the good guys.  We're a whole pack of good guys, and we're very interested in you because of your mercy toward the Utopians.  Our Boss likes that sort of thing.  I've written this long review of the Flyland Wars to prove to you that I have a lot of information.  Like that bit about the pretty silver rings.  I'm not supposed to know about that.  You're rightly wondering how I do.";
		intX+=1;
		aryS[intX]="\tWith my information I also have a lot of insight into your part, the trillionaires' part and the Utopians' part in those wars.  I need to establish my credentials fast because I have to persuade you that The Third Flyland War is coming soon.  Those two insignias that the trillionaire Mr. Dark is putting on the tanks are both Utopian.  The plan is to convince the world untruthfully that the coming counterattack of the trillionaires is just a civil war between Utopian factions.  The world will not intervene in what they believe to be a civil war so the trillionaires can quickly overwhelm the weaponless Utopians, wipe out every man, woman and child of them, and dump them in the sea.  The bogus tanks are supposed to make the world believe the Utopians retained tanks against the agreement, so their world citizenship will be revoked even though they are all deceased.  Ownership of the flylands will then be returned to the trillionaires.";
		intX+=1;
		aryS[intX]="\tThere is only one thing wrong with this admittedly brilliant master plan of the trillionaires.  It doesn't take you and your pretty silver rings into account.  I know what those rings are, though this breach of security must horrify you.  You took anti-gravity another quantum-leap forward.  Your MARBLE revolutionized a-grav by using a sphere instead of a plane.  Now you are using a torus instead of a sphere.  The rings on your head and neck and chest and waist and limbs can make you fly with incredible maneuverability and at any speed you want.";
		intX+=1;
		aryS[intX]="\tYou've got yourself a spacesuit, which gives you oxygen at high altitudes and underwater, is comfortable in the chill of the sky when you're not near a climate-controlled flyland, is highly fireproof, can dissipate small impacts to your body, and can automatically inject you with the appropriate drug or drugs to heal any minor wound you take.  It has a clever invention in the eye-shield where you can switch from regular to infrared to night vision.  Best of all, you've got some new magnesium pellets.  They're way smaller than the ones you invented for the MARBLE, being about the size of baseballs, because you want to throw them or drop them by hand.  You can't fly with any electronics except a wrist homing compass, so there's no fire-control or flare-launching system.  You have to eyeball it.  But your new flares are way hotter than the spheres'.  What's more, you've come up with a way to automatically fetch flares into your pouch using an a-grav version of the old-time fetcher rockets.  That makes your pouch bottomless-- you won't run out of ammo, even underwater, and you don't have to give resupplying a thought.";
		intX+=1;
		aryS[intX]="\tLike I say, I have information.  I won't tell anybody about your rings until you do, okay?  But with information comes insight, as I've said.  The Utopians consider you their best Earthling friend.  You must warn the Utopians right away that they must take cover, underground if possible, since some flylands have soil.";
		intX+=1;
		aryS[intX]="\tOh, that reminds me-- the trillionaires' bogus tanks have the Solar System Armed Forces' new gravity anomaly detectors on them that can ferret out any human on or near a flyland.  Even while you're flying, a GAD steers a tank to aim its terrible forward-shooting Blastar at you.  As before, NEVER get in front of a tank, at ANY distance!  F.Y.I, when this Third Flyland War is over, we'll use those GADs on the bogus tanks to prove the trillionaires, not the Utopians, built them.  The trillionaires are counting on the self-destruct feature of the original tanks to hide that little forensic detail should a tank be captured, and it will be their undoing.  The GADs are, after all, on the tanks so the tanks can find and exterminate the Utopians.  Juries won't like that.";
		intX+=1;
		aryS[intX]="\tGADs are too bulky for spheres to carry, so all the spheres can do is hunt for you using image processing.  That is, they have to 'look' for you.  You don't give off a heat signature, thanks to your spacesuit, so the enemy cannot detect you by IR.";
		intX+=1;
		aryS[intX]="\tAnyway, you have to warn the Utopians about the counterattack of the trillionaires right away.  And then you have to defend them.  I know you've rather hopelessly put together the spacesuit and the flares just in case one flying person can help a new nation of unhappy people, but I imagine you never thought you'd have to fight a variation of your own MARBLE, especially with nothing between you and their fireballs but a skin-tight spacesuit and twelve pretty silver a-grav rings!  It must be terrifying.";
		intX+=1;
		aryS[intX]="\tJust fight hard, and fight skillfully.  The tanks and spheres are unmanned, so feel free to fry them!  Don't be too terrified.  Remember one thing when you're feeling dead.  My Boss once said in a very well known Book, 'Blessed are the merciful, for they shall obtain mercy.'  You're being merciful to these Utopians by defending them against huge odds.  You'll obtain mercy from my Boss.  He's good at that kind of thing.";
		intX+=1;
		aryS[intX]="\tFight well, 'Earthling flier'!  We'll meet when you've beaten the best the trillionaires can throw at you.\n";
		intX+=1;
		// The closing line is the 41st paragraph, in slot 40.
		aryS[intX]="\tJohn";
		// Moves intX to 41, the first slot the padding loop fills.
		intX+=1;
		// Fills any unused slots, here 41..43, with long runs of spaces and a newline. This keeps
		// null out of the third block, and at 2 pixels per space in the width table these lines
		// add extra scroll height below the text.
		for (intA=intX;intA<aryS.Length;intA++) {
			aryS[intA]="                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                         \n";
		}
		
		// The first block is slots 0..14: the headings plus 13 paragraphs, each followed by a
		// newline.
		for (intA=0;intA<15;intA++) {
			strS=aryS[intA];
			strS+="\n";
			pstrStory1+=strS;
		}
		// A marker telling the reader the story goes on in the next scroll view. The second and
		// third blocks open with the matching "continued from" line.
		pstrStory1+="CONTINUED BELOW";
		
		// Assigned instead of appended, so the second block always starts fresh. It takes slots
		// 15..27.
		pstrStory2="CONTINUED FROM ABOVE:\n";
		for (intA=15;intA<28;intA++) {
			strS=aryS[intA];
			strS+="\n";
			pstrStory2+=strS;
		}
		pstrStory2+="CONTINUED BELOW";
		
		pstrStory3="CONTINUED FROM ABOVE:\n";
		// Runs to the end of the array, so the third block takes slots 28..43, including the
		// padding lines.
		for (intA=28;intA<aryS.Length;intA++) {
			strS=aryS[intA];
			strS+="\n";
			pstrStory3+=strS;
		}
	}
	
	/// <summary>
	/// Runs every frame: quits on Escape and moves this GameObject forward continuously.
	/// </summary>
	public void Update() {
		// GetKey is true every frame the key is held, so a press reaches Application.Quit at once.
		// As with the button, it does nothing in the editor.
		if (Input.GetKey("escape"))
			Application.Quit();
		
		// Moves along the object's local forward axis at 10 units per second. Scaling by
		// Time.deltaTime keeps that speed the same at any frame rate.
		transform.Translate(Vector3.forward*10*Time.deltaTime);
	}
}
