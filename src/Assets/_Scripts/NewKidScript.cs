/*
 * Runs the scene's three stages from the main camera, keyed by dialogueMode. Mode 0 steps through
 * the intro lines on space and fades the group picture in and the text boxes out and back. Mode 1
 * hands control to BossScript by enabling it along with the Animator and the name box. Mode 2,
 * reached when BossScript finds its list empty, shows a closing line and reloads the scene on
 * space. Colors are written out every frame from characterColor and the two text colors, so the
 * stage code only has to change those fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class NewKidScript : MonoBehaviour
{
    public TextMeshPro dialogueText;
    public TextMeshPro nameText;
    public int dialogueNumber;
    public int dialogueMode;
    public GameObject dialogueBox1;
    public GameObject dialogueBox2;
    public GameObject nameBox1;
    public GameObject nameBox2;
    public GameObject groupShot;
    public GameObject bossCharacter;
    public GameObject nameBox;
    public GameObject dialogueBox;
    public GameObject blurredBackground;
    public SpriteRenderer[] groupCharacters;
    public Color characterColor;
    public Color textColor1;
    public Color textColor2;

    void Start()
    {
        groupCharacters = groupShot.GetComponentsInChildren<SpriteRenderer>();
        // The Animator and BossScript are switched off so that nothing from the boss stage runs
        // during the intro; mode 1 turns them back on.
        GetComponent<Animator>().enabled = false;
        bossCharacter.GetComponent<BossScript>().enabled = false;
        blurredBackground.SetActive(false);
    }

    void Update()
    {
        dialogueBox1.GetComponent<SpriteRenderer>().color = textColor1;
        dialogueBox2.GetComponent<SpriteRenderer>().color = textColor2;
        nameBox1.GetComponent<SpriteRenderer>().color = textColor1;
        nameBox2.GetComponent<SpriteRenderer>().color = textColor2;

        // Fades subtract without any check, so each alpha is floored at 0 here; there is no
        // matching upper clamp.
        if(textColor1.a < 0f)
        {
            textColor1.a = 0f;
        }
        if(textColor2.a < 0f)
        {
            textColor2.a = 0f;
        }
        if(characterColor.a < 0f)
        {
            characterColor.a = 0f;
        }

        foreach(SpriteRenderer sr in groupCharacters)
        {
            sr.color = characterColor;
        }

        //Intro Dialogue
        if(dialogueMode == 0)
        {
            if(Input.GetKeyDown("space"))
            {
                // Each press advances one line, and dialogueNumber is never reset, so the intro
                // plays only once per scene load.
                dialogueNumber++;
            }
            
            nameBox.SetActive(false);

            switch (dialogueNumber)
            {
                case 0:
                    nameText.text = "";
                    dialogueText.text = "Welcome to the Game Workshop. You are a new student majoring in Digital Game Design and Development.";
                    break;
                case 1:
                    dialogueText.text = "You're a quiet individual, somewhat unassuming. You hope to get through the semester without experiencing too much chaos.";
                    break;
                case 2:
                    dialogueText.text = "Suddenly you hear a large crowd approach the room from the hallway. You are afraid. You did not believe the horror stories could be true.";
                    break;
                case 3:
                    dialogueText.text = "";
                    if(characterColor.a < 1f)
                    {
                        // Fades step by 0.05 per frame, not per second: starting from 0, the group
                        // reaches alpha 1 in 20 frames, so the fade speed depends on frame rate.
                        characterColor.a += 0.05f;
                    }
                    textColor1.a -= 0.05f;
                    textColor2.a -= 0.05f;
                    break;
                case 4:
                    dialogueText.text = "It's the dreaded Game Squad! A group of friends so boisterious and ever-present no game student can get a moment of peace and quiet.";
                    // Box alpha climbs from 0 in steps of 0.05 until it is at least 0.66: 13 steps
                    // give 0.65, so a 14th step brings it to 0.70.
                    if(textColor1.a < 0.66f)
                    {
                        textColor1.a += 0.05f;
                        textColor2.a += 0.05f;
                    }
                    break;
                case 5:
                    dialogueText.text = "If you use whatever you can find around the room wisely, perhaps you can escape the grasp of the Game Squad and get some work done.";
                    break;
                case 6:
                    dialogueText.text = "";
                    // Mode 1 starts on the next frame, because the return below ends this one.
                    dialogueMode += 1;
                    break;
                default: 
                    break;
            }
            return;
        }

        if(dialogueMode == 1)
        {
            // Everything in this branch repeats on each frame of mode 1; the group alpha keeps
            // dropping and is floored at 0 by the clamp above.
            GetComponent<Animator>().enabled = true;
            nameBox.SetActive(true);
            bossCharacter.GetComponent<BossScript>().enabled = true;
            characterColor.a -= 0.05f;
            blurredBackground.SetActive(true);
        }

        if(dialogueMode == 2)
        {
            // Mode 2 undoes mode 1 on every frame, including disabling BossScript, which also
            // stops BossScript.Update from raising dialogueMode any further.
            blurredBackground.SetActive(false);
            GetComponent<Animator>().enabled = false;
            nameBox.SetActive(false);
            bossCharacter.GetComponent<BossScript>().enabled = false;

            if(characterColor.a < 1f)
            {
                characterColor.a += 0.05f;
            }

            dialogueText.text = "Everyone in the Game Squad is gone now. You can finally be at peace. Enjoy your loneliness. Press SPACE to play again.";

            if(Input.GetKeyDown("space"))
            {
                // Reloading the scene recreates every object, so the boss list, the items and the
                // dialogue state all start over.
                SceneManager.LoadScene("DGD Main");
            }
        }
    }

    /// <summary>
    /// Removes the beaten key before drawing, so it cannot be chosen again, then picks the next key
    /// with the same exclusive-bound Random.Range as BossScript.Start. It then clears the Defeat
    /// trigger and the defeated flag; defeatTimer is left as is, because Defeat reloads it.
    /// </summary>
    void BossChange()
    {
        bossCharacter.GetComponent<BossScript>().bosses.Remove(bossCharacter.GetComponent<BossScript>().activeBoss);
        bossCharacter.GetComponent<BossScript>().activeBoss = bossCharacter.GetComponent<BossScript>().bosses[Random.Range(0, bossCharacter.GetComponent<BossScript>().bosses.Count)];
        GetComponent<Animator>().ResetTrigger("Defeat");
        bossCharacter.GetComponent<BossScript>().defeated = false;
    }
}
