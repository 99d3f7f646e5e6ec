/*
 * Shows an immediate-mode GUI for viewing and editing one user's item inventory on the server.
 * Each button starts a coroutine that posts a form with the typed username and the stored login
 * token. After a successful reply, AddItem and DeleteItem start GetItems, so the list is redrawn
 * from the server's state instead of being edited locally. GetItems passes the reply text to
 * ParseJSONItems, which splits it by hand into Items built from a type and an amount.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class BetaItemScreen : MonoBehaviour {

    private Vector2 scrollView;
    private string username = string.Empty;
    /// <summary>
    /// Replaced as a whole each time GetItems succeeds; OnGUI reads it on every GUI event and draws
    /// one row per entry.
    /// </summary>
    private List<Items> _currentItems = new List<Items>();
    /// <summary>
    /// Raw text from the add-item fields; it is parsed only when Add Item is pressed.
    /// </summary>
    private string itemType = string.Empty;
    private string itemAmount = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        // Every Begin call here must be closed by its matching End in the same pass, so new
        // controls belong between the existing pairs.
        scrollView = GUILayout.BeginScrollView(scrollView);
        GUILayout.BeginHorizontal();
        GUILayout.Label("Enter the username:");
        // The name is read when each request is sent, so editing it after Get Data sends later add
        // or delete requests for the newly typed name.
        username  = GUILayout.TextArea(username, GUILayout.Width(150));
        if (GUILayout.Button("Get Data"))
        {
            StartCoroutine(GetItems());
        }
        GUILayout.EndHorizontal();

        GUILayout.Space(20);
        GUILayout.Box("Add new Items for the user here", GUILayout.Width(Screen.width - 10));
        GUILayout.BeginHorizontal();
        GUILayout.Label("Item Type:");
        itemType = GUILayout.TextField(itemType);
        GUILayout.Label("Amount:");
        itemAmount = GUILayout.TextField(itemAmount);
        if (GUILayout.Button("Add Item"))
        {
            // Both fields must hold whole numbers; empty or other text adds nothing.
            int type, amount;
            if (int.TryParse(itemType, out type) && int.TryParse(itemAmount, out amount))
                StartCoroutine(AddItem(type, amount));
        }
        GUILayout.EndHorizontal();

        GUILayout.Space(20);
        GUILayout.Box("Current Items in users inventory listed below", GUILayout.Width(Screen.width - 10));
        for (int i = 0; i < _currentItems.Count; i++)
        {
            GUILayout.BeginHorizontal();
            // Each row's buttons act on that row's type; Add and Remove send a change of +1 or -1
            // through AddItem rather than a separate request.
            if (GUILayout.Button("X ", GUILayout.Width(35)))
            {
                StartCoroutine(DeleteItem((int)_currentItems[i].itemType));
            }
            GUILayout.Box(_currentItems[i].itemType.ToString(), GUILayout.Width(120));
            GUILayout.Label("Amount: " + _currentItems[i].GetAmount());
            if (GUILayout.Button("Add", GUILayout.Width(60)))
            {
                StartCoroutine(AddItem((int)_currentItems[i].itemType, 1));
            }
            // Remove appears only when more than one is held, so it can't bring an amount below 1;
            // at amount 1 only the X button clears the row. The 65-pixel space fills the place of
            // the 60-wide button so the rows stay aligned.
            if (_currentItems[i].GetAmount() > 1)
            {
                if (GUILayout.Button("Remove", GUILayout.Width(60)))
                {
                    
                    StartCoroutine(AddItem((int)_currentItems[i].itemType, -1));
                }
            }
            else
            {
                GUILayout.Space(65);
            }
            GUILayout.EndHorizontal();
        }
        GUILayout.EndScrollView();
        
        
        
        
    }
    IEnumerator GetItems()
    {
        WWWForm form = new WWWForm();
        form.AddField("username", username);
        form.AddField("token", DatabaseManager.LOGINTOKEN);
        WWW www = new WWW(DatabaseManager.PHPGETITEMS, form);

        yield return www;

        // On a network error only the message is logged, and the current list stays as it was.
        if (www.error != null)
        {
            print(www.error);
        }
        else
        {
            _currentItems = ParseJSONItems(www.text);
            
        }

    }
    IEnumerator AddItem(int itemtype, int itemamount)
    {
        WWWForm form = new WWWForm();
        form.AddField("username", username);
        form.AddField("itemType", itemtype);
        form.AddField("itemAmount", itemamount);
        form.AddField("token", DatabaseManager.LOGINTOKEN);
        WWW www = new WWW(DatabaseManager.PHPADDITEM, form);

        yield return www;

        if (www.error != null)
        {
            print(www.error);
        }
        else
        {
            print(www.text);
            // Reloading from the server makes the row show the amount the server actually stored.
            StartCoroutine(GetItems());
        }

    }
    IEnumerator DeleteItem(int type)
    {
        WWWForm form = new WWWForm();
        form.AddField("username", username);
        form.AddField("itemID", type);
        form.AddField("token", DatabaseManager.LOGINTOKEN);
        WWW www = new WWW(DatabaseManager.PHPDELETEITEM, form);

        yield return www;

        if (www.error != null)
        {
            print(www.error);
        }
        else
        {
            print(www.text);
            StartCoroutine(GetItems());
        }

    }
    /// <summary>
    /// Expects a flat array of objects with comma-separated fields, e.g.
    /// [{"t":"4","x":"0","n":"2"}]. Splitting on '}' yields one piece per object plus a trailing
    /// piece (here "]") that the loop skips; an empty reply gives a single empty piece and so an
    /// empty list.
    /// </summary>
    List<Items> ParseJSONItems(string node)
    {
        List<Items> tempList = new List<Items>();
        string[] items = node.Split('}');
        for (int i = 0; i < items.Length - 1; i++)
        {
            // Removing the bracket, the ",{" between objects and the "{" leaves
            // "t":"4","x":"0","n":"2" for the example once trimmed.
            items[i] = items[i].Replace("[", " ");
            items[i] = items[i].Replace(",{", " ");
            items[i] = items[i].Replace("{", " ");
            items[i] = items[i].Replace("}", " ");
            items[i] = items[i].Trim();
            string[] splitItem = items[i].Split(',');
            Items.ItemTypes temptype = Items.ItemTypes.SMALLSPEED;
            int tempamount = 0;
            int temptokens = 0;
            // Only the 1st, 3rd and 5th fields are read, as type, amount and tokens; in the
            // example j=0 gives type 4 and j=2 gives amount 2. With fewer fields the amount stays
            // 0.
            for (int j = 0; j < splitItem.Length; j += 2)
            {
                // Quotes become spaces, so the field splits at ':' into the value " 4 ", which
                // Convert.ToInt32 accepts because surrounding whitespace is allowed; a non-numeric
                // value throws.
                splitItem[j] = splitItem[j].Replace('"', ' ');
                string[] temp = splitItem[j].Split(':');
                if (j == 0)
                {
                    temptype = (Items.ItemTypes)System.Convert.ToInt32(temp[1]);
                }
                else if (j == 2)
                {
                    tempamount = System.Convert.ToInt32(temp[1]);
                }
                else if (j == 4)
                {
                    temptokens = System.Convert.ToInt32(temp[1]);
                }
            }
            tempList.Add(new Items(temptype, tempamount));
        }
        return tempList;
    }
}
