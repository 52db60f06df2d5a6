using System.Collections.Generic;

public partial class RMScript
{
    /// <summary>
    /// A camp without a factory: after nStartDelay, every nSpawnInterval seconds until the attack is
    /// complete, nQuantity of strDeployUnit join a new army at one of spawnZones and hunt toward one
    /// of huntZones, re-sent there every nLoopDelay seconds. Waves take the zones in turn.
    /// </summary>
    private void UtilsWA_SpawnWave(float nStartDelay, int playerID, string strDeployUnit, int nQuantity, float nSpawnInterval, float nLoopDelay, List<string> spawnZones, List<string> huntZones)
    {
        string triggerPrefix = "UtilsWA_WAVE_" + m_CurrentCampIndex;
        string strSpawnZone = spawnZones[m_CurrentCampIndex % spawnZones.Count];
        string strHuntZone = huntZones[m_CurrentCampIndex % huntZones.Count];

        int armyID = CreateArmy(playerID, triggerPrefix + "_ARMY_DEPLOY");

        int triggerIDLoop = CreateTrigger(triggerPrefix + "_TRIGGER_LOOP", false, false, true);
        TriggerCondition_Timer(nLoopDelay);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
        TriggerEffect_ArmyMove(playerID: playerID, armyID: armyID, strREGION_ENDPOINT: strHuntZone, strAttackMove: "true");

        int triggerIDSpawner = CreateTrigger(triggerPrefix + "_TRIGGER_SPAWN", false, false, true);
        TriggerCondition_Timer(nSpawnInterval);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
        TriggerEffect_ArmyDeploy(playerID: playerID, armyID: armyID, strOBJECTID: strDeployUnit, strREGION: strSpawnZone, nQUANTITY: nQuantity, strUseHyperTransport: "true");
        TriggerEffect_ArmyMove(playerID: playerID, armyID: armyID, strREGION_ENDPOINT: strHuntZone, strAttackMove: "true", firingTriggerID: triggerIDLoop);

        CreateTrigger(triggerPrefix + "_TRIGGER_START", true, false);
        TriggerCondition_Timer(nStartDelay);
        TriggerEffect_FireEvent(triggerIDSpawner);

        m_CurrentCampIndex++;
    }
}
