// The engine's plain stand-in. The game engine that loads random map scripts is not available here, so
// this file builds no map and runs no trigger: it records in Log, one line per call, what the script asks
// of the engine, and answers what the script reads back. Only the members that the script calls are here.
using System.Collections.Generic;

public enum TriggerPriority
{
    Normal,
    High
}

public enum ModifyProtoUnitFields
{
    PopCapAddition,
    Hitpoints,
    MeleeDps,
    RangedDps
}

public abstract class RandomMap
{
    public static RandomMap Current;

    public List<string> Log = new List<string>();
    public Dictionary<string, string> Variables = new Dictionary<string, string>();
    public Dictionary<int, string> PlayerCivs = new Dictionary<int, string>();
    public Dictionary<int, int> PlayerLevels = new Dictionary<int, int>();

    internal List<float[]> m_UnitPositions = new List<float[]>();
    internal int m_ObjectDefCount = 0;
    private int m_ArmyCount = 0;
    private int m_TriggerCount = 0;

    protected RandomMap()
    {
        Current = this;
    }

    public abstract void Main();

    internal void Record(params object[] items)
    {
        Log.Add(string.Join(" ", items));
    }

    public string VariableGet(string name, string defaultValue)
    {
        return Variables.TryGetValue(name, out string value) ? value : defaultValue;
    }

    public void VariableSet(string name, string value)
    {
        Variables[name] = value;
        Record("VariableSet", name, value);
    }

    public string GetPlayerCiv(int playerID)
    {
        return PlayerCivs[playerID];
    }

    public int GetPlayerLevel(int playerID)
    {
        return PlayerLevels[playerID];
    }

    /// <summary>
    /// The map is 300 metres square.
    /// </summary>
    public float XFractionToMeters(float fraction)
    {
        return fraction * 300f;
    }

    public float ZFractionToMeters(float fraction)
    {
        return fraction * 300f;
    }

    public string GetTriggerLocationString(float x, float z)
    {
        return x + "," + z;
    }

    public void GetUnitPosition(int unitID, out float x, out float z)
    {
        x = m_UnitPositions[unitID][0];
        z = m_UnitPositions[unitID][1];
    }

    public void SetStatusText(string text, float progress)
    {
        Record("Status", text, progress);
    }

    public void InitializeFromScenario(string file)
    {
        Record("Scenario", file);
    }

    public void SetSkipBeautify(bool skip)
    {
        Record("SkipBeautify", skip);
    }

    public void PlaceExternalObjects(Class cClass, float distance)
    {
        Record("PlaceExternalObjects", cClass, distance);
    }

    public void AddObjectReplacement(string oldProto, string newProto)
    {
        Record("Replace", oldProto, newProto);
    }

    public void PlaceGrouping(int playerID, string name, string grouping, float x, float z, Class cClass, bool rotate)
    {
        Record("Grouping", playerID, name, grouping, x, z, cClass, rotate);
    }

    public int CreateArmy(int playerID, string name)
    {
        Record("Army", m_ArmyCount, playerID, name);
        return m_ArmyCount++;
    }

    public void AddUnitsToArmy(int playerID, int armyID, int objectDefID)
    {
        Record("AddUnitsToArmy", playerID, armyID, objectDefID);
    }

    /// <summary>
    /// The conditions and effects that follow go to this trigger; the log indents them under it.
    /// </summary>
    public int CreateTrigger(string name, bool active, bool runImmediately, bool loop = false, int priority = (int)TriggerPriority.Normal)
    {
        Record("Trigger", m_TriggerCount, name, active, runImmediately, loop, priority);
        return m_TriggerCount++;
    }

    public void SetTriggerActive(bool active)
    {
        Record("  SetTriggerActive", active);
    }

    public void SetTriggerPriority(TriggerPriority priority)
    {
        Record("  SetTriggerPriority", priority);
    }

    public void TriggerCondition_Timer(float seconds)
    {
        Record("  Timer", seconds);
    }

    public void TriggerCondition_ArmyDistanceToPoint(int playerID, int armyID, string strREGION_ENDPOINT, string strCOMPARE, float nDISTANCE)
    {
        Record("  ArmyDistanceToPoint", playerID, armyID, strREGION_ENDPOINT, strCOMPARE, nDISTANCE);
    }

    public void TriggerCondition_PlayerUnitCount(int playerID, string strPROTO, string strCOMPARE, int nCOUNT)
    {
        Record("  PlayerUnitCount", playerID, strPROTO, strCOMPARE, nCOUNT);
    }

    public void TriggerCondition_QuestVarCheck(string strVAR, string strCOMPARE, int nVALUE)
    {
        Record("  QuestVarCheck", strVAR, strCOMPARE, nVALUE);
    }

    public void TriggerCondition_PlayerPopulation(int playerID, string strCOMPARE, int nCOUNT)
    {
        Record("  PlayerPopulation", playerID, strCOMPARE, nCOUNT);
    }

    public void TriggerEffect_ArmyMove(int playerID, int armyID, string strREGION_ENDPOINT, string strAttackMove, int firingTriggerID = -1)
    {
        Record("  ArmyMove", playerID, armyID, strREGION_ENDPOINT, strAttackMove, firingTriggerID);
    }

    public void TriggerEffect_ArmyDeploy(int playerID, int armyID, string strOBJECTID, string strREGION, int nQUANTITY, string strUseHyperTransport)
    {
        Record("  ArmyDeploy", playerID, armyID, strOBJECTID, strREGION, nQUANTITY, strUseHyperTransport);
    }

    public void TriggerEffect_FireEvent(int triggerID)
    {
        Record("  FireEvent", triggerID);
    }

    public void TriggerEffect_ModifyProtounit(int playerID, string proto, ModifyProtoUnitFields field, float value, string mode)
    {
        Record("  ModifyProtounit", playerID, proto, field, value, mode);
    }

    public void TriggerEffect_ForbidAndDisableUnit(int playerID, string proto)
    {
        Record("  ForbidAndDisableUnit", playerID, proto);
    }

    public void TriggerEffect_SetTechStatus(int playerID, int techID, int status)
    {
        Record("  SetTechStatus", playerID, techID, status);
    }

    public void TriggerEffect_QuestVarSet(string name, int value)
    {
        Record("  QuestVarSet", name, value);
    }
}

public class Class
{
    public string mName;

    public Class(string name)
    {
        mName = name;
    }

    public override string ToString()
    {
        return mName;
    }
}

public class Constraint
{
    public string mName;

    public Constraint(string name)
    {
        mName = name;
    }
}

public class EdgeDistanceConstraint : Constraint
{
    public EdgeDistanceConstraint(string name, Area area, float distance) : base(name)
    {
    }
}

public class ClassDistanceConstraint : Constraint
{
    public ClassDistanceConstraint(string name, Class cClass, float distance) : base(name)
    {
    }
}

public class TypeDistanceConstraint : Constraint
{
    public TypeDistanceConstraint(string name, string type, float distance) : base(name)
    {
    }
}

/// <summary>
/// The engine's terrain; the stand-in names its base and forest mixes after the terrain.
/// </summary>
public class TerrainData
{
    public string mBaseMix;
    public string mForestMix;

    public TerrainData(string name)
    {
        mBaseMix = name + " Base";
        mForestMix = name + " Forest";
    }
}

public class Area
{
    public float mX;
    public float mZ;
    private string m_Name;
    private string m_Mix;
    private float m_MinSize;
    private float m_MaxSize;
    private List<string> m_Constraints = new List<string>();

    public Area(string name)
    {
        m_Name = name;
    }

    public void SetSize(float minFraction, float maxFraction)
    {
        m_MinSize = minFraction;
        m_MaxSize = maxFraction;
    }

    public void SetLocation(float xFraction, float zFraction)
    {
        mX = xFraction;
        mZ = zFraction;
    }

    public void SetMix(string mix)
    {
        m_Mix = mix;
    }

    public void SetCoherence(float coherence)
    {
    }

    public void SetSmoothDistance(float distance)
    {
    }

    public void AddConstraint(Constraint constraint)
    {
        m_Constraints.Add(constraint.mName);
    }

    public void Build()
    {
        RandomMap.Current.Record("Area", m_Name, m_Mix, mX, mZ, m_MinSize, m_MaxSize, string.Join(",", m_Constraints));
    }
}

public class ObjectDef
{
    public int mID;
    private string m_Name;
    private string m_Proto;
    private Dictionary<int, int> m_UnitPlacedOfPlayer = new Dictionary<int, int>();

    public ObjectDef(string name)
    {
        m_Name = name;
        mID = RandomMap.Current.m_ObjectDefCount++;
    }

    public void AddItem(string proto, int count, float clusterDistance)
    {
        m_Proto = proto;
    }

    public void AddToClass(Class cClass)
    {
    }

    public void AddConstraint(Constraint constraint)
    {
    }

    public void SetMinDistance(float distance)
    {
    }

    public void SetMaxDistance(float distance)
    {
    }

    public void PlaceInArea(int playerID, Area area, int count)
    {
        PlaceAtLoc(playerID, area.mX, area.mZ, count);
    }

    /// <summary>
    /// Places the item at the map fractions given and records where, in metres.
    /// </summary>
    public void PlaceAtLoc(int playerID, float xFraction, float zFraction, int count)
    {
        RandomMap map = RandomMap.Current;
        float x = map.XFractionToMeters(xFraction);
        float z = map.ZFractionToMeters(zFraction);
        m_UnitPlacedOfPlayer[playerID] = map.m_UnitPositions.Count;
        map.m_UnitPositions.Add(new float[] { x, z });
        map.Record("Place", m_Name, m_Proto, playerID, x, z, count);
    }

    public int GetUnitPlacedOfPlayer(int playerID)
    {
        return m_UnitPlacedOfPlayer[playerID];
    }
}
