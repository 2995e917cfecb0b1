/*
 * Checks homework answers from button clicks, counting correct picks in the shared options_count
 * and showing Ok_Button once three are counted; Complete_Pressed re-checks that count before
 * closing the study canvas and opening the level-complete dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeWorkHandler : MonoBehaviour
{
    enum Options {Cat, Dog, Owl, Cat_Wrong, Dog_Wrong, Owl_Wrong }
    public Button[] RightButtons;
    public Button[] WrongButtons;
    public Sprite[] RightTexture;
    public Sprite[] WrongTextures;
    public GameObject Ok_Button;
    public GameObject mStudyCanvas;

    public void CompareAnswer(int value)
    {
        print("value =" + value);
        // Values 0–2 are right picks; each counts only while its wrong twin is still interactable,
        // so repeat clicks add nothing.
        if ((value==(int)Options.Cat||value==(int)Options.Dog|| value == (int)Options.Owl) && WrongButtons[value].interactable)
        {
            RightButtons[value].gameObject.GetComponent<Image>().overrideSprite = RightTexture[value];
            // A correct pick locks the wrong button of the same animal; a locked twin means the
            // pick was counted already.
            WrongButtons[value].interactable = false;
            Gameplay_Script_Handler.gsh.options_count = Gameplay_Script_Handler.gsh.options_count + 1;
        }
        else if (value == (int)Options.Cat_Wrong || value == (int)Options.Dog_Wrong || value == (int)Options.Owl_Wrong)
        {
            // Wrong values 3–5 map to indices 0–2, so Dog_Wrong, 4, shades wrong button 1; wrong
            // picks lock nothing and leave the count alone.
            WrongButtons[value-(int)Options.Cat_Wrong].gameObject.GetComponent<Image>().overrideSprite = WrongTextures[value-(int)Options.Cat_Wrong];
            print("wrong value =" + value);

        }

        if (Gameplay_Script_Handler.gsh.options_count == 3)
        {
            Ok_Button.SetActive(true);
        }

    }
    public void Complete_Pressed()
    {
        if (Gameplay_Script_Handler.gsh.options_count == 3)
        {
            Gameplay_Script_Handler.gsh.fadeToBlack.SetActive(true);
            Gameplay_Script_Handler.gsh.level_complete_dailoug(2f);
            mStudyCanvas.SetActive(false);
        }
    }

}
