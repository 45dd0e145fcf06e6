/*
 * A star rating panel. Each SelectStarN button sets a rating of N+1. ResetStars then logs the
 * rating and lights that many of the five star sprites. For five stars it opens the store page;
 * for fewer, it opens a mailto link when useMail is set.
 */
using UnityEngine;
using ArabicSupport;
using Soomla.Store;

public class RateUsController : MonoBehaviour
{
    public int CurrentRank;
    
    public string mail;
    public string subject;
    public string email;
    public int starOn;
    public int starOff;
    private int stars;
    public tk2dSprite[] sprites;
    public bool useMail;
    
    private void Start()
    {
        
    }

    public void SelectStar0()
    {
        stars = 1;
        ResetStars();
    }
    
    public void SelectStar1()
    {
        stars = 2;
        ResetStars();
    }

    public void SelectStar2()
    {
        stars = 3;
        ResetStars();
    }

    public void SelectStar3()
    {
        stars = 4;
        ResetStars();
    }
    public void SelectStar4()
    {
        stars = 5;
        ResetStars();
    }
    private void ResetStars()
    {
        AnalyticsManager.RateUs(stars.ToString());
        // Needs at least five sprites. With 3 stars, indices 0 to 2 get starOn and indices 3 and 4
        // get starOff.
        for (int i = 0; i < 5; i++)
        {
            int spriteId = (i < stars) ? starOn : starOff;
            sprites[i].SetSprite(spriteId);
        }

        if(stars == 5)
        {
            Application.OpenURL(WaterfallAssets.GOOGLE_PLAY_GAME_PATH);
        }
        else
        {
            if (useMail)
            {
                string escapedEmail = EscapeURLForEmail(email);
                string escapedSubject = EscapeURLForEmail(subject);
                Application.OpenURL("mailto:" + escapedEmail + "?subject=" + escapedSubject);
            }
        }
    }
    
    private string EscapeURLForEmail(string url)
    {
        // EscapeURL encodes spaces as "+", which mailto links do not read as a space, so each "+"
        // is rewritten to %20.
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
    
    // Update is called once per frame
    private void Update()
    {
        
    }
    
    
    private void CloseME()
    {
        gameObject.SetActive(false);
    }
}
