/*
 * Shows a privacy policy gate: Awake goes straight to scene 1 once ACCEPT_POLICY is stored as
 * true, AcceptPolicy stores that flag and loads the same scene, and readMore opens the policy
 * page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PrivacyPolicyScript : MonoBehaviour
{
    public GameObject Panel;
    void Start()
    {
       
    }
    void Awake()
    {
        if (PlayerPrefsX.GetBool(AppConstants.ACCEPT_POLICY))
        {
            Panel.gameObject.SetActive(false);
            SceneManager.LoadScene(1);

        }
    }
    void Update()
    {

    }
    public void AcceptPolicy()
    {
        PlayerPrefsX.SetBool(AppConstants.ACCEPT_POLICY, true);
        SceneManager.LoadScene(1);

    }
    public void readMore()
    {
        Application.OpenURL("http://www.studio-site.example/privacy-policy/");

    }
}
