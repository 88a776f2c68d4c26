/*
 * Evaluates NPC dialog conditions stored in the condition table. A missing template is false and
 * the default type is true. A multi-condition requires every listed condition ID to pass, checked
 * recursively. A guide-group condition asks the guide system about a ';'-separated list of guide
 * IDs, using the equal or not-equal formula. Any other type or formula evaluates to false.
 */
using GameLogic;
using System;

public static class CNpcDialogCondition 
{
    public static bool IsConditionFit(UInt16 conditionId)
    {
        CNpcdialogconditionTmpl tmpl = CNpcdialogconditionTable.Instance.GetTmpl(conditionId);
        if (tmpl == null)
        {
            return false;
        }

        if ((CNpcEnum.ENpcDialogConditionType)tmpl.Type == CNpcEnum.ENpcDialogConditionType.E_DEFAULT)
        {
            return true;
        }
        else if((CNpcEnum.ENpcDialogConditionType)tmpl.Type == CNpcEnum.ENpcDialogConditionType.E_MULTICONDITION)
        {
            UInt16[] condidtionIDs;
            // Every listed ID must pass, and the loop stops at the first failure. An ID equal to
            // the condition itself is logged and makes the whole condition false.
            CTableHelper.SplitString(tmpl.Value, ';', out condidtionIDs);
            foreach (UInt16 id in condidtionIDs)
            {
                if (id == conditionId)
                {
                    UnityEngine.Debug.LogError(string.Format("Multi Condition <{0}> has value the same value", conditionId));
                    return false;
                }
                else 
                {
                    if (IsConditionFit(id) == false)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        else if ((CNpcEnum.ENpcDialogConditionType)tmpl.Type == CNpcEnum.ENpcDialogConditionType.E_GUIDEGROUP_ID)
        {
            // Both formulas return true on the first matching ID. Example: Value "5;7" with only
            // guide 5 present is true for E_EQUAL (5 is contained) and also for E_NOEQUAL (7 is
            // missing).
            if ((CNpcEnum.ENpcDialogConditionFormula)tmpl.Formula == CNpcEnum.ENpcDialogConditionFormula.E_EQUAL)
            {
                UInt16[] guideIDs;
                CTableHelper.SplitString(tmpl.Value, ';', out guideIDs);
                foreach (UInt16 guide in guideIDs)
                {
                    if (CGuideSystem.Instance.IsContainGuideID(guide))
                    {
                        return true;
                    }
                }
            }
            else if ((CNpcEnum.ENpcDialogConditionFormula)tmpl.Formula == CNpcEnum.ENpcDialogConditionFormula.E_NOEQUAL)
            {
                UInt16[] guideIDs;
                CTableHelper.SplitString(tmpl.Value, ';', out guideIDs);
                foreach (UInt16 guide in guideIDs)
                {
                    if (CGuideSystem.Instance.IsContainGuideID(guide) == false)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}

/// <summary>
/// These numeric values are codes read from table data: condition Type and Formula, handler
/// prefixes and dialog parameter bytes. Renumbering them changes how existing data is read.
/// </summary>
public class CNpcEnum 
{
    public enum ENpcDialogConditionFormula
    {
        E_INVALID = 0,
        E_EQUAL = 1,
        E_NOEQUAL= 2,
        E_LESS = 3,
        E_MORE = 4,
        E_NOMORE = 5,
        E_NOLESS = 6,
    }

    public enum ENpcDialogConditionType
    {
        E_DEFAULT = 0,
        E_MULTICONDITION = 1,
        E_GUIDEGROUP_ID = 2,
    }

    public enum ENpcAIType
    {
        E_INVALID = 0,
        E_NORMAL = 1,
    }

    public enum ENpcDialogHandleType
    {
        E_DEFAULT = 0,
        E_DIALOG_ID = 1,
        E_SCRIPT = 2,
    }

    /// <summary>
    /// Codes used in the DialogParam strings that _parseDialogParam turns into text.
    /// </summary>
    public enum ENpcDialogParam 
    { 
        E_UNKOWN = 0,
        E_PLAYER_NAME = 1,
        E_DAY_TIME = 2,
        E_NPC_NAME= 3,
    }
}
