public partial class RMScript
{
    /// <summary>
    /// Sets the quest variable ATTACK_COMPLETE to 1 after nTime seconds, which halts every camp
    /// spawner and wave.
    /// </summary>
    private void UtilsAH_SetAttackComplete(float nTime)
    {
        CreateTrigger("UtilsAH_ATTACK_COMPLETE", true, false);
        TriggerCondition_Timer(nTime);
        TriggerEffect_QuestVarSet("ATTACK_COMPLETE", 1);
    }

    /// <summary>
    /// Places the grouping strCampType for the player at camp_X, camp_Z metres.
    /// </summary>
    private void UtilsAH_AddGrouping(int playerID, string strCampType, float camp_X, float camp_Z, string strNamePrefix, int iCampCounter, bool bRotate)
    {
        PlaceGrouping(playerID, strNamePrefix + iCampCounter + "_GROUPING_" + m_CurrentGroupIndex, strCampType, camp_X, camp_Z, playerGroupingClass, bRotate);
        m_CurrentGroupIndex++;
    }
}
