using UnityEngine;

public class URLButton : MonoBehaviour {


    string bundle;
    string companyName;

    // Use this for initialization
    void Awake () {
        bundle = Application.bundleIdentifier;
    }

    void SetCompanyName() {

        // A bundle shorter than 15 characters makes Substring throw; a prefix matching no case
        // leaves companyName as it was, which is null until a case matches, so the query ends
        // empty.
        switch (bundle.Substring(0,15)) {
            case "com.alphaappsco":
                companyName = "Alpha+Apps";
                break;
            case "com.bravoappsco":
                companyName = "Bravo+Apps";
                break;
            case "com.deltaappsco":
                companyName = "Delta+Apps";
                break;
            case "com.gammaappsco":
                companyName = "Gamma+Apps";
                break;
            case "com.omegaappsco":
                companyName = "Omega+Apps";
                break;
        }
    }

    public void FreeGamesBtn() {
        SetCompanyName();
        if (Debug.isDebugBuild) {
            Debug.Log(companyName);
        }
        Application.OpenURL("market://search?q=pub:" + companyName);
    }


    public void RateUs() {

        if (Debug.isDebugBuild) {
            Debug.Log(bundle);
        }
        Application.OpenURL("market://details?id="+bundle);
    }
}
