using System;
using System.IO;
using System.Net;
using UnityEngine;

using UnityEngine.SocialPlatforms;

/// <summary>
/// Scene-persistent singleton: the first instance survives loads and later copies destroy
/// themselves.
/// </summary>
public class GameService : MonoBehaviour
{
    public static GameService Instance;
    public int hiScore = 100;
    private string leaderBoardIdNoHack = "LeaderBoard2.0";
    // The address CheckConnection reads; the host points it elsewhere where needed.
    public string connectionCheckUrl = "http://google.com";

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (this != Instance)
        {
            Destroy(gameObject);
        }
    }

    public void ManualConnect()
    {
        
    }

    public bool HasConnected()
    {
        return false;
    }

    public void ShowLeaderBoard()
    {
    }

    public void SubmitScore()
    {

    }

    private void OnPlayerConnected()
    {
        
    }

    private void OnPlayerDisconnected()
    {
        
    }

    public bool CheckConnection()
    {

        // Treats any readable 2xx response as a connection. Both non-empty branches return true.
        string HtmlText = GetHtmlFromUri(connectionCheckUrl);

        if (HtmlText == "")
        {
            //No connection
            return false;
        }
        else if (!HtmlText.Contains("schema.org/WebPage"))
        {
            //Redirecting since the beginning of googles html contains that 
            //phrase and it was not found
            return true;
        }
        else
        {
            //success
            return true;
        }
    }

    public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;
        // WebRequest.Create is outside the try, so a malformed URI throws to the caller instead of
        // returning empty.
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                // 200 to 298 counts as success; other statuses and thrown errors give an empty
                // string, which means no connection.
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        //We are limiting the array to 80 so we don't have
                        //to parse the entire html document feel free to 
                        //adjust (probably stay under 300)
                        char[] cs = new char[80];
                        // Reads at most 80 chars. Unread slots stay '\0' and are still appended,
                        // so the result is always 80 chars long on success.
                        reader.Read(cs, 0, cs.Length);
                        foreach (char ch in cs)
                        {
                            html += ch;
                        }
                    }
                }
            }
        }
        catch
        {
            return string.Empty;
        }
        return html;
    }

}
