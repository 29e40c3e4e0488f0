/*
 * Sets up the team select screen from the selection saved by the last confirm. Start hands the
 * buttons their own copy of it. It then checks each of the five friend checkboxes whose user id is
 * in a slot and copies that friend's head sprite into the matching team slot.
 */
using UnityEngine;

public class TeamSelectScene : ObjectBase
{
    public static int[] selectedFriendsId = { -1, -1 };

	// Use this for initialization
	void Start ()
    {
        Singleton2Mono<AudioManager>.GetInstance().PlayMainBg();

        GameObject[] teamHead = new GameObject[] 
        { 
            GameObject.Find("team_1"),
            GameObject.Find("team_2"), 
        };

        // A new array, so checking boxes before confirming leaves the saved selection untouched.
        TeamSelectButton.selectedFriendsId = new int[] { selectedFriendsId[0],selectedFriendsId[1]};

        //set current selecetd friends
        for (int i = 0; i < 5; i++)
        {
            GameObject goFriend = GameObject.Find("friend_" + (i + 1)).transform.Find("Checkbox").gameObject;

            UIToggle checkBox = goFriend.GetComponent<UIToggle>();
            TeamSelectButton btn = goFriend.GetComponent<TeamSelectButton>();

            for (int j = 0; j < selectedFriendsId.Length; j++)
            {
                if (selectedFriendsId[j] != -1 && btn.userId == selectedFriendsId[j])
                {
                    checkBox.value = true;

                    GameObject goTeam = teamHead[j] as GameObject;

                    UISprite spTeam = goTeam.GetComponent<UISprite>();

                    UISprite spFriend = checkBox.transform.parent.Find("friends_head").gameObject.GetComponent<UISprite>();
                    spTeam.spriteName = spFriend.spriteName;

                    break;
                }
            }
        }
        
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
