/*
 * Handles a friend checkbox on the team select screen. It fills two team slots that all buttons
 * share through the static selectedFriendsId, where -1 marks an empty slot. Confirm hands that
 * array to TeamSelectScene; cancel leaves the scene's saved selection as it was.
 */
using UnityEngine;

public class TeamSelectButton : CommonClickButton
{
    //friend id
    public int userId;
    public static int[] selectedFriendsId = { -1, -1 };

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void OnCancelClick()
    {
        CommonTooltip.Instance.ShowLoading("main", true, true);
    }

    public void OnConfirmClick()
    {
        CommonTooltip.Instance.ShowLoading("main", true, true);
        // Passes the same array object, not a copy; TeamSelectScene.Start gives the buttons a
        // fresh copy next time.
        TeamSelectScene.selectedFriendsId = selectedFriendsId;
    }

    public void OnCheckBoxClick()
    {
        UIToggle toggle = gameObject.GetComponent<UIToggle>();

        GameObject[] teamHead = new GameObject[] 
        { 
            GameObject.Find("team_1"),
            GameObject.Find("team_2"), 
        };

        if (toggle.value)
        {
            Debug.Log("select user : " + userId);

            int i = 0;
            // Fills the first empty slot and shows the friend's head in the matching team_1 or
            // team_2 sprite; from {-1, -1}, checking 7 and then 9 gives {7, 9}.
            for (i = 0; i < selectedFriendsId.Length; i++)
            {
                if (selectedFriendsId[i] == -1)
                {
                    selectedFriendsId[i] = userId;

                    GameObject goTeam = teamHead[i] as GameObject;

                    UISprite spTeam = goTeam.GetComponent<UISprite>();
                    UISprite spFriend = transform.parent.Find("friends_head").gameObject.GetComponent<UISprite>();
                    spTeam.spriteName = spFriend.spriteName;

                    break;
                }
            }

            // Every slot was already taken, so the new check is undone.
            if (i == selectedFriendsId.Length)
            {
                Debug.Log("it's select full , you must deselect one");
                toggle.isChecked = false;
            }
        }
        else
        {
            Debug.Log("Deselect user : " + userId);

            for (int i = 0; i < selectedFriendsId.Length; i++)
            {
                if (selectedFriendsId[i] == userId)
                {
                    selectedFriendsId[i] = -1;

                    GameObject goTeam = teamHead[i] as GameObject;

                    UISprite spTeam = goTeam.GetComponent<UISprite>();
                    spTeam.spriteName = "slot_bg_green";

                    break;
                }
            }
        }
    }
}
