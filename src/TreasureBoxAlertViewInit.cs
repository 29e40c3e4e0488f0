/*
 * Inspector-wired references for the treasure box popup: reward grid, equipment object, coin and
 * token labels, buttons and the TreasureBoxMainGame script.
 */
using UnityEngine;

public class TreasureBoxAlertViewInit : MonoBehaviour
{
    public UIGrid grid;
    public GameObject equipObj;
    public UILabel coinLabel;
    public UILabel tokenLabel;
    public UILabel alertViewTitle;
    public AlertViewButton alertViewButton;
    public UILabel alertViewButtonLabel;

    public AlertViewButton pickUpAllButton;

    public  TreasureBoxMainGame treasureBoxScript;
}
