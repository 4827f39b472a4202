// Stand-in for the game's Android activity, reached through AndroidJNI: no ads, rating dialog or
// store are shown; each call prints one trace line. StartRateDlg answers RateAnswer, which is false
// unless a test sets it.
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static object currentActivity = new com.eltania.phisics.dino.Action_DinoActivity();
    }
}

namespace com.eltania.phisics.dino
{
    public class Action_DinoActivity
    {
        public static bool RateAnswer;

        public void StartAd(int pos)
        {
            Engine.Log("activity StartAd(" + pos + ")");
        }

        public void EndAd()
        {
            Engine.Log("activity EndAd()");
        }

        public void gaShowMoreGame()
        {
            Engine.Log("activity gaShowMoreGame()");
        }

        public void adsplashActivty()
        {
            Engine.Log("activity adsplashActivty()");
        }

        public bool StartRateDlg(int request)
        {
            Engine.Log("activity StartRateDlg(" + request + ") = " + RateAnswer);
            return RateAnswer;
        }
    }
}
