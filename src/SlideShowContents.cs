using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//Shows the slide show chosen in the menu, one slide at a time
public class SlideShowContents : MonoBehaviour
{
    //1 or 2, set by the menu before it loads this scene
    public static int slideShowNumber = 1;
    [SerializeField] Sprite[] slideShowOne;
    [SerializeField] Sprite[] slideShowTwo;
    [SerializeField] Image slideImage;
    Sprite[] slides;
    int slideIndex;

    void Start()
    {
        slides = (slideShowNumber == 1) ? slideShowOne : slideShowTwo;
        slideImage.sprite = slides[0];
    }

    //0 (Back) returns to the menu; any other choice (Next) shows the next slide, or the menu after the last
    public void onClick(int choice)
    {
        if (choice == 0 || ++slideIndex == slides.Length)
            SceneManager.LoadScene("Menu");
        else
            slideImage.sprite = slides[slideIndex];
    }
}
