/*
 * Handles the excavator customization and control UI. On start it restores the saved level and
 * body texture. Its toggle methods open or close three sliding panels, its attachment methods mark
 * the chosen tool with a dot and either switch the related sliders or call GameManager, and its
 * texture methods repaint and save the chosen color. Level and texture choices persist through
 * PlayerPrefs, and the texture index is shared through GameConstant.currentTexure.
 */
using UnityEngine;

public class UIHnadler : MonoBehaviour
{

    public GameManager GameManagerhandler;
    public int selectedLevel_Prefs;
    int counter, counter_color, counter_bcontrols, counter_fcontrols;
    int touch_Counter;
    public GameObject colorslider, backcontrolsslider, frontcontrolsslider, frontslider;
    public GameObject pawslider;
    public GameObject[] dot;
    public GameObject[] dotfront;
    public Material mat;
    public Texture[] excavatorTextures;
    public GameObject[] objHint;
    public GameObject colorButton;
    public GameObject[] animatedArrow;

    private void Start()
    {
        // When nothing has been saved, the defaults are level 1 and texture 0.
        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
        GameConstant.currentTexure = PlayerPrefs.GetInt("CurrentTexture", 0);
        // A saved index must be within excavatorTextures, or this lookup fails at start.
        SetTexture(excavatorTextures[GameConstant.currentTexure]);
    }

    public void ShowHidePanelReset()
    {

    }

    void SetTexture(Texture excavatorTexture)
    {
        // This changes the material itself, so every renderer using mat shows the new texture.
        mat.mainTexture = excavatorTexture;
    }

    public void ShowHidePanelColor()
    {
        counter_color++;
        // Odd counts open and even counts close, so clicks alternate open, close, open, starting
        // with open.
        if (counter_color % 2 == 1)
        {
            colorslider.GetComponent<Animation>().Play("ColorSliderOpenAnim");
        }
        else
        {
            colorslider.GetComponent<Animation>().Play("ColorSliderCloseAnim");
        }
    }

    public void ShowHidePanelBackControls()
    {
        counter_bcontrols++;
        if (counter_bcontrols % 2 == 1)
        {
            backcontrolsslider.GetComponent<Animation>().Play("backControlOpenAnim");
        }
        else
        {
            backcontrolsslider.GetComponent<Animation>().Play("backControlCloseAnim");
        }
    }

    public void ShowHidePanelFrontControls()
    {
        counter_fcontrols++;
        if (counter_fcontrols % 2 == 1)
        {
            frontcontrolsslider.GetComponent<Animation>().Play("frontControlOpenAnim");
        }
        else
        {
            frontcontrolsslider.GetComponent<Animation>().Play("frontControlCloseAnim");
        }
    }

    /// <summary>
    /// dot holds three markers, one per rear tool, and each of these methods leaves exactly one of
    /// them active.
    /// </summary>
    public void HammerActive()
    {
        dot[0].SetActive(true);
        dot[1].SetActive(false);
        dot[2].SetActive(false);
        GameManagerhandler.Buffle();
    }

    public void BucketActive()
    {
        dot[0].SetActive(false);
        dot[1].SetActive(true);
        dot[2].SetActive(false);
        GameManagerhandler.Bucket();
    }

    public void GrapActive()
    {
        dot[0].SetActive(false);
        dot[1].SetActive(false);
        dot[2].SetActive(true);
        GameManagerhandler.Ticks();
    }

    public void MudBucketActive()
    {
        dotfront[0].SetActive(true);
        dotfront[1].SetActive(false);
        dotfront[2].SetActive(false);
        // The mud bucket and the lifter share frontslider, while the jack uses pawslider instead.
        frontslider.SetActive(true);
        pawslider.SetActive(false);
    }
    public void LifterActive()
    {
        dotfront[0].SetActive(false);
        dotfront[1].SetActive(true);
        dotfront[2].SetActive(false);
        frontslider.SetActive(true);
        pawslider.SetActive(false);
    }
    public void JackActive()
    {
        dotfront[0].SetActive(false);
        dotfront[1].SetActive(false);
        dotfront[2].SetActive(true);
        frontslider.SetActive(false);
        pawslider.SetActive(true);
    }



    public void Whitetexture()
    {
        // Indices 0, 1 and 2 must match the order of excavatorTextures; the choice is saved so
        // Start restores it next time.
        GameConstant.currentTexure = 0;
        SetTexture(excavatorTextures[GameConstant.currentTexure]);
        PlayerPrefs.SetInt("CurrentTexture", GameConstant.currentTexure);
    }

    public void Redtexture()
    {
        GameConstant.currentTexure = 1;
        SetTexture(excavatorTextures[GameConstant.currentTexure]);
        PlayerPrefs.SetInt("CurrentTexture", GameConstant.currentTexure);
    }
    public void Yellowtexture()
    {
        GameConstant.currentTexure = 2;
        SetTexture(excavatorTextures[GameConstant.currentTexure]);
        PlayerPrefs.SetInt("CurrentTexture", GameConstant.currentTexure);
    }


    public void CurrentObjective()
    {
        // Level n shows objHint[n - 1], so level 1 uses index 0 and the array needs one entry per
        // level.
        objHint[selectedLevel_Prefs - 1].SetActive(true);
    }

    public void CloseCurrentObjective()
    {
        objHint[selectedLevel_Prefs - 1].SetActive(false);
    }

    public void touchPadEnable()
    {
    }
}
