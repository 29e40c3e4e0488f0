/*
 * Warning popup whose Start makes it the target of both buttons; its click handler has an empty
 * body.
 */
using UnityEngine;

class WarningView : MonoBehaviour
{
    public AlertViewButton continueBtn;
    public AlertViewButton newGameBtn;

    void Start()
    {
        continueBtn.target = this;
        newGameBtn.target = this;
    }
    public void OnAlertViewBtnClick(AlertViewButton btn)
    {
    }
}
