/*
 * Skips the support card by sending id 10000 and marking selection done.
 */
using UnityEngine;

public class NotUseSupport : MonoBehaviour
{
    public void NotUse()
    {
        BattleSystem.notSupport = true;
        SupportHand.SupportSendCard(10000);
        BattleSupportSelectState.selectSup = true;
    }
}
