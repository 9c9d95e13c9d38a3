/*
 * Shows the hint for one tutorial gesture at a time, each hint being a text object and a touch
 * indicator switched on together. TutorialToSee first hides all seven pairs and then enables the
 * one matching its name, so moving between steps never leaves an earlier hint visible.
 * GameManagerTutorial calls it with one of the names sphere, cube, triangle, rectangle, left,
 * right and dash; Start shows the sphere hint at load.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class GameTutorialScene : MonoBehaviour
{
    public GameObject SphereText;
    public GameObject SphereTouch;
    public GameObject CubeText;
    public GameObject CubeTouch;
    public GameObject TriangleText;
    public GameObject TriangleTouch;
    public GameObject RectangleText;
    public GameObject RectangleTouch;
    public GameObject LeftText;
    public GameObject LeftTouch;
    public GameObject RightText;
    public GameObject RightTouch;
    public GameObject DashText;
    public GameObject DashTouch;

    void Start()
    {
        TutorialToSee("sphere");
    }

    public void TutorialToSee(string _name)
    {
        // Hiding everything first is what keeps the hints exclusive; a name outside the switch
        // cases leaves every hint hidden.
        DisableTutorial();
        // Names are matched case-sensitively, so "Sphere" would match no case.
        switch (_name)
        {
            case "sphere":
                SphereTutorial();
                break;
            case "cube":
                CubeTutorial();
                break;
            case "triangle":
                TriangleTutorial();
                break;
            case "rectangle":
                RectangleTutorial();
                break;
            case "left":
                LeftTutorial();
                break;
            case "right":
                RightTutorial();
                break;
            case "dash":
                DashTutorial();
                break;
        }
    }

    void DisableTutorial()
    {
        SphereText.SetActive(false);
        SphereTouch.SetActive(false);
        CubeText.SetActive(false);
        CubeTouch.SetActive(false);
        TriangleText.SetActive(false);
        TriangleTouch.SetActive(false);
        RectangleText.SetActive(false);
        RectangleTouch.SetActive(false);
        LeftText.SetActive(false);
        LeftTouch.SetActive(false);
        RightText.SetActive(false);
        RightTouch.SetActive(false);
        DashText.SetActive(false);
        DashTouch.SetActive(false);
    }

    /// <summary>
    /// Each step method only enables its own pair and relies on DisableTutorial having run, so it
    /// is reached only through TutorialToSee.
    /// </summary>
    void SphereTutorial()
    {
        SphereText.SetActive(true);
        SphereTouch.SetActive(true);
    }

    void CubeTutorial()
    {
        CubeText.SetActive(true);
        CubeTouch.SetActive(true);
    }

    void TriangleTutorial()
    {
        TriangleText.SetActive(true);
        TriangleTouch.SetActive(true);
    }

    void RectangleTutorial()
    {
        RectangleText.SetActive(true);
        RectangleTouch.SetActive(true);
    }

    void LeftTutorial()
    {
        LeftText.SetActive(true);
        LeftTouch.SetActive(true);
    }

    void RightTutorial()
    {
        RightText.SetActive(true);
        RightTouch.SetActive(true);
    }

    void DashTutorial()
    {
        DashText.SetActive(true);
        DashTouch.SetActive(true);
    }
}
