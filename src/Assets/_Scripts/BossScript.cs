/*
 * Holds the current opponent as a string key, shows that opponent's sprite and title, judges each
 * item the player hands over and runs a countdown after a win. Start picks a random key from
 * bosses, and Update turns that key into a sprite and a title on NewKidScript every frame, so
 * rewriting activeBoss elsewhere is enough to switch the display. InventoryItemScript.OnMouseDown
 * passes an item name to CheckItem, which writes a reply into NewKidScript's dialogue text and
 * calls Defeat for the winning items. Defeat starts defeatTimer; when it runs out, Update fires
 * the Defeat trigger on NewKidScript's Animator. NewKidScript.BossChange is the method that drops
 * the beaten key and picks the next one.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossScript : MonoBehaviour
{
    /// <summary>
    /// Key that selects both the display branch in Update and the case in CheckItem. It must match
    /// those literals exactly, including letter case; otherwise the sprite and title stay as they
    /// were and CheckItem changes nothing.
    /// </summary>
    public string activeBoss;
    /// <summary>
    /// Keys still to be beaten. Start and NewKidScript.BossChange draw from this list, BossChange
    /// removes each beaten key, and Update treats an empty list as the end of the boss stage.
    /// </summary>
    public List<string> bosses;
    /// <summary>
    /// Indexed by each key's position in Update's chain, so the array needs at least twelve entries
    /// in that same order; a shorter array throws when a later key is active.
    /// </summary>
    public Sprite[] bossSprites;
    /// <summary>
    /// Fetched from the main camera in Start. This script writes the dialogue text, name text,
    /// dialogueMode and Animator trigger that live on that component.
    /// </summary>
    public NewKidScript newKid;
    public SpriteRenderer sr;

    /// <summary>
    /// Seconds left before the Defeat trigger fires. It only counts down while defeated is true,
    /// and Defeat reloads it from defeatTimerMax.
    /// </summary>
    public float defeatTimer;
    public float defeatTimerMax;
    /// <summary>
    /// Defeat sets this flag and NewKidScript.BossChange clears it. InventoryItemScript reads it to
    /// block hovering and clicking while a win plays out.
    /// </summary>
    public bool defeated;

    void Start()
    {
        // The main camera must carry NewKidScript, or every later access to newKid throws.
        newKid = Camera.main.GetComponent<NewKidScript>();
        sr = GetComponent<SpriteRenderer>();
        // Random.Range with int arguments excludes the upper bound, so with 12 keys the index runs
        // from 0 to 11; with an empty list the index is 0 and the lookup throws.
        activeBoss = bosses[Random.Range(0, bosses.Count)];
    }

    void Update()
    {
        // The display is re-applied every frame rather than once, so it follows activeBoss as soon
        // as BossChange rewrites it. A key that matches no branch leaves the previous sprite and
        // title on screen.
        if(activeBoss == "Kai")
        {
            // Each branch pairs a fixed bossSprites index with a fixed title, and this index order
            // is the order the serialized array has to follow.
            sr.sprite = bossSprites[0];
            newKid.nameText.text = "KI MASTER KAI";
        }
        else if(activeBoss == "Barry")
        {
            sr.sprite = bossSprites[1];
            newKid.nameText.text = "BIG BAD BARRY";
        }
        else if(activeBoss == "Percy")
        {
            sr.sprite = bossSprites[2];
            newKid.nameText.text = "PRINCESS PERCIVAL";
        }
        else if(activeBoss == "Lance")
        {
            sr.sprite = bossSprites[3];
            newKid.nameText.text = "SIR LANCE LOTSALOT";
        }
        else if(activeBoss == "Monty")
        {
            sr.sprite = bossSprites[4];
            newKid.nameText.text = "MOUNTAIN MAN MONTY";
        }
        else if(activeBoss  == "Sam")
        {
            sr.sprite = bossSprites[5];
            newKid.nameText.text = "SAMMY SENPAI";
        }
        else if(activeBoss == "Benny")
        {
            sr.sprite = bossSprites[6];
            newKid.nameText.text = "B-MONEY BENNY";
        }
        else if(activeBoss == "Walt")
        {
            sr.sprite = bossSprites[7];
            newKid.nameText.text = "PATTY MELT WALT";
        }
        else if(activeBoss == "Milo")
        {
            sr.sprite = bossSprites[8];
            newKid.nameText.text = "MASTER THIEF MILO";
        }
        else if(activeBoss == "Otto")
        {
            sr.sprite = bossSprites[9];
            newKid.nameText.text = "OTTO the COLOSSUS";
        }
        else if(activeBoss == "Reggie")
        {
            sr.sprite = bossSprites[10];
            newKid.nameText.text = "DUNGEON MASTER REGGIE";
        }
        else if(activeBoss == "Todd")
        {
            // The last branch reads index 11, which is why twelve sprites are the minimum.
            sr.sprite = bossSprites[11];
            newKid.nameText.text = "BACK ALLEY TODD";
        }

        // The countdown uses frame time. For example, with defeatTimerMax at 1.5 and 60 frames per
        // second, about 90 frames pass before the trigger fires.
        if(defeated)
        {
            defeatTimer -= Time.deltaTime;
            if(defeatTimer <= 0f)
            {
                // Nothing in this branch clears defeated, so SetTrigger repeats every frame once
                // the timer is at or below zero, until BossChange resets both the trigger and the
                // flag.
                newKid.gameObject.GetComponent<Animator>().SetTrigger("Defeat");
            }
        }

        // An empty list ends the boss stage: dialogueMode rises by one on each frame this check
        // passes. NewKidScript's mode-2 branch disables this component, which stops further
        // increments.
        if(bosses.Count <= 0)
        {
            newKid.dialogueMode += 1;
        }
    }

    /// <summary>
    /// Judges one hand-over. activeBoss picks the case, exact string equality against itemName
    /// picks the reply, and only branches that also call Defeat end the encounter. The method does
    /// not check defeated itself; InventoryItemScript calls it only while defeated is false and the
    /// select cooldown has expired.
    /// </summary>
    public void CheckItem(string itemName)
    {
        // A key with no matching case falls to default and changes nothing, so the dialogue text
        // keeps whatever it showed before.
        switch(activeBoss)
        {
            // Ki Master Kai's Item Conditions
            case "Kai":
                // Six items are listed here; the fifth and sixth call Defeat, and the first four
                // only give a try-again reply.
                if(itemName == "Boxing Gloves")
                {
                    newKid.dialogueText.text = "Ki Master Kai takes the gloves and starts shadow boxing. Kai used to box if you somehow didn't already know. Try Again.";
                }
                else if(itemName == "Cookie Jar")
                {
                    newKid.dialogueText.text = "Ki Master Kai thanks you. He can use these cookies to woo his next potential paramore. Try Again.";
                }
                else if(itemName == "Blender Application")
                {
                    newKid.dialogueText.text = "Ki Master Kai uses this program to beautifully render a detailed model of your mother being violated. Try Again.";
                }
                else if(itemName == "Car")
                {
                    newKid.dialogueText.text = "Ki Master Kai realizes that his car broke down again. Now he's stuck here forever. Try Again.";
                }
                else if(itemName == "Quesadilla")
                {
                    // The reply is written first and then Defeat starts the countdown, so this
                    // text is what stays on screen while the win plays out.
                    newKid.dialogueText.text = "Kai accusses you of assuming he's Mexican. He runs away to Japan to escape the stereotypes."; Defeat();
                }
                else if(itemName == "Nigel")
                {
                    newKid.dialogueText.text = "The sight of his failed creation makes Ki Master Kai explode with rage. He leaves the room to go kick a bird or something."; Defeat();
                }
                else
                {
                    // Any item name not listed, including unknown strings, gets the generic
                    // no-effect reply and leaves all state unchanged.
                    newKid.dialogueText.text = "This item has no effect on Ki Master Kai. Try Again.";
                }
                break;
            // Big Bad Barry's Item Conditions
            case "Barry":
                // Five items are listed; only the fifth calls Defeat, so this case has a single
                // winning item.
                if(itemName == "Microphone")
                {
                    newKid.dialogueText.text = "Big Bad Barry takes the mic and bust out a sick a capella beat, winning yet another audio award. Try Again.";
                }
                else if(itemName == "Scarf")
                {
                    newKid.dialogueText.text = "Big Bad Barry takes the scarf and wears it proudly. Now he's a true game designer. Try Again.";
                }
                else if(itemName == "RBI Baseball Application")
                {
                    newKid.dialogueText.text = "Big Bad Barry takes the game and QAs the devil out of it. Try Again.";
                }
                else if(itemName == "Dungeon Master's Guide")
                {
                    newKid.dialogueText.text = "Big Bad Barry throws the book in the trash and decides to murder an entire village. Try Again.";
                }
                else if(itemName == "Wedding Ring")
                {
                    newKid.dialogueText.text = "Big Bad Barry uses the ring to get hitched to a lovely woman, leaving the Game Squad behind. How sad."; Defeat();
                }
                else
                {
                    newKid.dialogueText.text = "This item has no effect on Big Bad Barry. Try Again.";
                }
                break;
            // Princess Percival's Item Conditions
            case "Percy":
                // Eight items are listed; only the last two call Defeat.
                if(itemName == "Sugar")
                {
                    newKid.dialogueText.text = "Princess Percival takes a teaspoon of sugar and begins bouncing off the walls, literally. The concrete is cracking. Try Again.";
                }
                else if(itemName == "Slug")
                {
                    newKid.dialogueText.text = "At the sight of his brethren, Princess Percival rolls across the floor, chanting \"Slugalugaluga\". Try Again.";
                }
                else if(itemName == "Beer")
                {
                    newKid.dialogueText.text = "Princess Percival takes a single sip of beer and tries to climb the light fixtures. Try Again.";
                }
                else if(itemName == "Bottle of Seagrams")
                {
                    newKid.dialogueText.text = "Princess Percival takes a single sip of the Seagrams and tries to climb the light fixtures. Try Again.";
                }
                else if(itemName == "Lance")
                {
                    // Item names and boss keys are compared separately, so an item string that
                    // happens to equal a boss key has no link to whether that key is still in
                    // bosses.
                    newKid.dialogueText.text = "Princess Percival is always happy to harrass Lance and get a hold of his lovely knees. Try Again.";
                }
                else if(itemName == "Dancing Crab")
                {
                    newKid.dialogueText.text = "Jokes on you. Princess Percival is a crab. Try Again.";
                }
                else if(itemName == "Green Paint")
                {
                    newKid.dialogueText.text = "The color blind Princess Percival tries to discern what the color is. Upon learning that it isn't brown, he leaves the room crying."; Defeat();
                }
                else if(itemName == "Venmo")
                {
                    newKid.dialogueText.text = "Princess Percival sees that Lance sent him $20. He leaves in a frenzy to go leave cash in Lance's windshield wipers."; Defeat();
                }
                else
                {
                    newKid.dialogueText.text = "This item has no effect on Princess Percival. Try Again.";
                }
                break;
            // Sir Lotsalot's Item Conditions
            case "Lance":
                // Six items are listed; the fifth and sixth call Defeat.
                if(itemName == "Fleece")
                {
                    newKid.dialogueText.text = "Sir Lance Lotsalot dons the extra fleece, revelling in the added warmth and sin. Try Again";
                }
                else if(itemName == "Gym Shorts")
                {
                    newKid.dialogueText.text = "Sir Lance Lotsalot uses this opportunity to taunt you over his invulnerability to cold and rain. Try Again.";
                }
                else if(itemName == "Guitar Hero Controller")
                {
                    newKid.dialogueText.text = "Sir Lance Lotsalot performs Through the Fire and Flames flawlessly and calls you \"Bad\". Try Again.";
                }
                else if(itemName == "Venmo")
                {
                    // The same item string can win against one boss and not another: here it only
                    // replies, while an earlier case calls Defeat for it.
                    newKid.dialogueText.text = "Sir Lance Lotsalot is happy to use the app to send Percy more money, punishing him through capitalism. Try Again.";
                }
                else if(itemName == "Slug")
                {
                    newKid.dialogueText.text = "Sir Lance Lotsalot's PTSD acts up. He runs away screaming."; Defeat();
                }
                else if(itemName == "Percy")
                {
                    newKid.dialogueText.text = "Percy harasses Lance by touching his knees. Sir Lotsalot leaves the room to prevent a violent outburst."; Defeat();
                }
                else
                {
                    newKid.dialogueText.text = "This item has no effect on Sir Lance Lotsalot. Try Again.";
                }
                break;
            // Mountain Man Monty's Item Conditions
            case "Monty":
                // Five items are listed; the second, fourth and fifth call Defeat, giving this
                // case three winning items.
                if(itemName == "Mountain")
                {
                    newKid.dialogueText.text = "You drop the mountain on Mountain Man Monty's head. He dodges and scales it effortlessly, mooning you from the peak. Try Again.";
                }
                else if(itemName == "Hiking Boots")
                {
                    newKid.dialogueText.text = "Mountain Man Monty takes the boots and begins his trek across the globe. Never to return."; Defeat();
                }
                else if(itemName == "Beard")
                {
                    newKid.dialogueText.text = "Mountain Man Monty dons the facial hair, somehow becoming even more handsome. Try Again.";
                }
                else if(itemName == "Platypus")
                {
                    newKid.dialogueText.text = "The dyslexic Mountain Man Monty tries to spell the creature's name, but to no avail. He hangs his head in defeat and leaves the room."; Defeat();
                }
                else if(itemName == "Bologna")
                {
                    newKid.dialogueText.text = "The dyslexic Mountain Man Monty tries to spell the lunch meat's name, but to no avail. He hangs his head in defeat and leaves the room."; Defeat();
                }
                else
                {
                    newKid.dialogueText.text = "This item has no effect on Mountain Man Monty. Try Again.";
                }
                break;
            // Sammy Senpai's Item Conditions
            case "Sam":
                // Six items are listed; the fifth and sixth call Defeat.
                if(itemName == "Hatsune Miku")
                {
                    newKid.dialogueText.text = "Sammy Senpai lays eyes upon his personal goddess and reaches a higher level of fulfillment. Try Again.";
                }
                else if(itemName == "Sound Voltex Controller")
                {
                    newKid.dialogueText.text = "Sammy Senpai plays such a masterful game of Sound Voltex that he gives you second hand carpal tunnel. Try Again.";
                }
                else if(itemName == "Jar of Olives")
                {
                    newKid.dialogueText.text = "Sammy Senpai takes the jar and eats the whole thing with a side of eucharist chips. Try Again.";
                }
                else if(itemName == "Nigel")
                {
                    newKid.dialogueText.text = "Sammy Senpai is a big fan of Nigel. He buys 20 copies. Try Again.";
                }
                else if(itemName == "Bologna")
                {
                    newKid.dialogueText.text = "Sammy Senpai tries to spell the lunch meat's name, but to no avail. He leaves the room shouting that he's not an English major."; Defeat();
                }
                else if(itemName == "Platypus")
                {
                    newKid.dialogueText.text = "Sammy Senpai tries to spell the creature's name, but to no avail. He leaves the room shouting that he's not an English major."; Defeat();
                }
                else
                {
                    newKid.dialogueText.text = "This item has no effect on Sammy Senpai. Try Again.";
                }
                break;
            // Dungeon Master Reggie's Item Conditions
            case "Reggie":
                // Five items are listed; the fourth and fifth call Defeat.
                if(itemName == "Bottle of Seagrams")
                {
                    newKid.dialogueText.text = "Dungeon Master Reggie enjoys the beverage, getting the most out of the sub 2% alcohol content. Try Again.";
                }
                else if(itemName == "Dungeon Master's Guide")
                {
                    newKid.dialogueText.text = "Dungeon Master Reggie takes the book and summons 3 bugbears to attack you. Rolls aren't allowed. Try Again.";
                }
                else if(itemName == "Bottle of Mountain Dew")
                {
                    newKid.dialogueText.text = "Dungeon Master Reggie drinks two glasses of the beverage, he glows a pretty green color. Try Again.";
                }
                else if(itemName == "Tiny Dog")
                {
                    newKid.dialogueText.text = "Dungeon Master Reggie sees the small creature and dashes out of the room in fear. The dog follows closely behind, foaming at the mouth."; Defeat();
                }
                else if(itemName == "Door")
                {
                    newKid.dialogueText.text = "Dungeon Master Reggie brings the door home to install it in his bed/living room, finally having privacy to look at questionable comics."; Defeat();
                }
                else
                {
                    newKid.dialogueText.text = "This item has no effect on Dungeon Master Reggie. Try Again.";
                }
                break;
            // Patty Melt Walt's Item Conditions
            case "Walt":
                // Six items are listed; the fifth and sixth call Defeat.
                if(itemName == "Snapchat")
                {
                    newKid.dialogueText.text = "Patty Melt Walt uses the app to preach to his adoring fans, gaining 12 followers. Try Again.";
                }
                else if(itemName == "Gaming Computer")
                {
                    newKid.dialogueText.text = "Patty Melt Walt boots up Sims 4 and points the vents towards you, burning off your eyebrows. Try Again.";
                }
                else if(itemName == "Police Badge")
                {
                    newKid.dialogueText.text = "Patty Melt Walt channels the power of his ancestors and beats the crap out of you with a baton. Try Again.";
                }
                else if(itemName == "Beer")
                {
                    newKid.dialogueText.text = "Patty Melt Walt is only effected by beer if it is Irish. Try Again.";
                }
                else if(itemName == "Lance")
                {
                    newKid.dialogueText.text = "Lance forces poor Patty Melt Walt to go to Winnick and get him a patty melt. He obliges sadly."; Defeat();
                }
                else if(itemName == "Microphone")
                {
                    newKid.dialogueText.text = "Patty Melt Walt transforms into his rap persona, Ginger Bread, and freestyles. He becomes famous and moves to L.A."; Defeat();
                }
                else
                {
                    newKid.dialogueText.text = "This item has no effect on Patty Melt Walt. Try Again.";
                }
                break;
            // B-Money Benny's Item Conditions
            case "Benny":
                // Five items are listed; only the fifth calls Defeat.
                if(itemName == "Pillow")
                {
                    newKid.dialogueText.text = "B-Money Benny uses the pillow to take a long nap, becoming slightly less sleep deprived. Try Again.";
                }
                else if(itemName == "Paddle Board")
                {
                    newKid.dialogueText.text = "B-Money Benny uses his frat training to spank you into submission. You promptly pay your frat dues. Try Again.";
                }
                else if(itemName == "Beer")
                {
                    newKid.dialogueText.text = "B-Money Benny gives the alcohol to his frat brothers, earning their respect and making them slightly less discriminatory. Try Again.";
                }
                else if(itemName == "Venmo")
                {
                    newKid.dialogueText.text = "He prefers Cash App. Try Again.";
                }
                else if(itemName == "Door")
                {
                    newKid.dialogueText.text = "You place the door in front of B-Money Benny. He lost his keys, so he climbs out the window."; Defeat();
                }
                else
                {
                    newKid.dialogueText.text = "This item has no effect on B-Money Benny. Try Again.";
                }
                break;
            // Master Thief Milo's Item Conditions
            case "Milo":
                // Eight items are listed; the sixth and seventh call Defeat, and the eighth,
                // checked after them, only replies.
                if(itemName == "Kitten")
                {
                    newKid.dialogueText.text = "Master Thief Milo teaches his kitten his villianous ways. Together they take over the world. Try Again.";
                }
                else if(itemName == "Car")
                {
                    newKid.dialogueText.text = "Master Thief Milo now has something to talk about. He drones on and on about transmissions and wheels. Try Again.";
                }
                else if(itemName == "Headphones")
                {
                    newKid.dialogueText.text = "Master Thief Milo uses the headphones to produce music for your game. He gives it to you the day your game is due. Try Again.";
                }
                else if(itemName == "LIU Card")
                {
                    newKid.dialogueText.text = "Master Thief Milo snaps the card in half and continues to use it like an absolute mad man. Try Again.";
                }
                else if(itemName == "Paddle Board")
                {
                    newKid.dialogueText.text = "For the fourth year in a row, Master Thief Milo considers joining a frat, but realizes he hates everything about it. Try Again.";
                }
                else if(itemName == "Milo")
                {
                    newKid.dialogueText.text = "Master Thief Milo's greatest enemy is himself. He prevents himself from getting anything done and goes home early to play Overwatch."; Defeat();
                }
                else if(itemName == "Reggie")
                {
                    newKid.dialogueText.text = "Reggie drags Master Thief Milo to the bathroom and summons 17 bugbears to kill him. Seems fair."; Defeat();
                }
                else if(itemName == "Gaming Computer")
                {
                    newKid.dialogueText.text = "Milo is elated that he finally has even less of a reason to do work. Try Again";
                }
                else
                {
                    newKid.dialogueText.text = "This item has no effect on Master Thief Milo. Try Again.";
                }
                break;
            // Otto the Colossus's Item Conditions
            case "Otto":
                // Five items are listed; the fourth and fifth call Defeat.
                if(itemName == "Nigel")
                {
                    newKid.dialogueText.text = "Otto the Colossus takes the broken bird and molds him into something greater. Try Again.";
                }
                else if(itemName == "Baseball Cap")
                {
                    newKid.dialogueText.text = "Otto the Colossus puts the hat on top of his, growing even taller by a slight amount. Try Again.";
                }
                else if(itemName == "Adobe Illustrator Application")
                {
                    newKid.dialogueText.text = "Otto the Colossus shows off his impressive skill with the program. Must be nice. Try Again.";
                }
                else if(itemName == "Green Paint")
                {
                    // Whether a branch wins depends only on the Defeat call, not on the wording of
                    // its reply.
                    newKid.dialogueText.text = "The color blind Otto asserts that the paint is brown. He doesn't take no for an answer. Try Again."; Defeat();
                }
                else if(itemName == "Dancing Crab")
                {
                    newKid.dialogueText.text = "Channeling the addictive force of the Crab Rave, Otto journeys outside to find a more spacious area to dance."; Defeat();
                }
                else
                {
                    newKid.dialogueText.text = "This item has no effect on Otto the Colossus. Try Again.";
                }
                break;
            // Back Alley Todd's Item Conditions
            case "Todd":
                // Five items are listed; the second, fourth and fifth call Defeat.
                if(itemName == "Wacom Tablet")
                {
                    newKid.dialogueText.text = "Back Alley Todd uses the tablet to create 2 dozen art assets for a game he hasn't started coding yet. Try Again.";
                }
                else if(itemName == "LIU Card")
                {
                    newKid.dialogueText.text = "Back Alley Todd's friends use his status as a resident to force him off campus in the middle of the night for Wendy's."; Defeat();
                }
                else if(itemName == "Canadian Blow")
                {
                    newKid.dialogueText.text = "Back Alley Todd buys the hard drug and peddles it for a 75% profit. Try Again.";
                }
                else if(itemName == "Quesadilla")
                {
                    newKid.dialogueText.text = "Back Alley Todd can't resist the treat. He eats it and his missing gallbladder tears apart his intestines. He runs to the bathroom."; Defeat();
                }
                else if(itemName == "Adobe Illustrator Application")
                {
                    newKid.dialogueText.text = "Back Alley Todd realizes that he cannot do vector art, he leaves the room, wallowing in his own inadequacy."; Defeat();
                }
                else
                {
                    newKid.dialogueText.text = "This item has no effect on Back Alley Todd. Try Again.";
                }
                break;
            // Reached only when activeBoss matches none of the twelve keys; nothing is written and
            // Defeat is not called.
            default:
                break;
        }
    }

    /// <summary>
    /// Marks the win and reloads the countdown. Calling it again before the trigger fires restarts
    /// the full delay rather than shortening it.
    /// </summary>
    void Defeat()
    {
        Debug.Log("Defeated");
        defeated = true;
        // For example, a defeatTimerMax of 2 makes Update fire the trigger on the first frame
        // where the summed deltaTime reaches 2 seconds; a value of 0 or below fires it on the next
        // Update.
        defeatTimer = defeatTimerMax;
    }
}
