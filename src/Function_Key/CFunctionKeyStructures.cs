/*
 * Keeps a caller-supplied list of Pair entries, each binding a Button to a StFunctionKeyParam, and
 * lets callers look up, replace or swap a button's binding. It also offers a static lookup from
 * FunctionKeyType to its localized label in CConstant. Lookups scan the list in order and match
 * the first Pair whose First equals the button. SetFunctionKey and SwapKeyFunctions change only
 * buttons already in the list, and do nothing for null or unknown buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Web.UI;
using CA.Main;
using CA.CallControl;

namespace CA.Function_Key
{
    /// <summary>
    /// Values start at 1, so default(FunctionKeyType), which is 0, is not a named member and gets
    /// no label from GetKeyTypeDisplay.
    /// </summary>
    public enum FunctionKeyType
    {
        PagingFlexible = 1,
        ParkRetrieve   = 2,
        AccountCode    = 3,
        Door           = 4,
        CopyAndCall    = 5,
        TRSChange      = 6,
        TimeService    = 7,
        Hold           = 8,
        Transfer       = 9,
        Split          = 10,
        Answer         = 11,
        Release        = 12,
        ExtensionCall  = 13,
        GroupCall      = 14,
        PagingFixed    = 15,
        Blank          = 16

    }

    public class CFunctionKeyStructures
    {
        /// <summary>
        /// Each Pair holds a Button in First and a StFunctionKeyParam in Second, as the casts in
        /// the lookups and in SwapKeyFunctions require.
        /// </summary>
        List<Pair> m_FunctionKeyMappings;

        /// <summary>
        /// Maps each named key type to one CConstant string. Hold, Transfer, Split, Answer and
        /// Release reuse dialog, CRM and hang-up labels rather than Btn_ entries.
        /// </summary>
        public static string GetKeyTypeDisplay(FunctionKeyType keyType)
        {
            switch (keyType)
            {
                case FunctionKeyType.PagingFlexible:
                    return CConstant.GetInstance.Btn_PagingFlexible;

                case FunctionKeyType.ParkRetrieve:
                    return CConstant.GetInstance.Btn_ParkRetrieve;

                case FunctionKeyType.AccountCode:
                    return CConstant.GetInstance.Btn_Account; ;

                case FunctionKeyType.Door:
                    return CConstant.GetInstance.Btn_Door;

                case FunctionKeyType.CopyAndCall:
                    return CConstant.GetInstance.Btn_CallClipBoard;

                case FunctionKeyType.TRSChange:
                    return CConstant.GetInstance.Btn_TRSChange;

                case FunctionKeyType.TimeService:
                    return CConstant.GetInstance.Btn_TimeService;

                case FunctionKeyType.Hold:
                    return CConstant.GetInstance.DG_KEYHOLD;

                case FunctionKeyType.Transfer:
                    return CConstant.GetInstance.DG_KEYTRANSFER;

                case FunctionKeyType.Split:
                    return CConstant.GetInstance.DG_KEYSPLIT;

                case FunctionKeyType.Answer:
                    return CConstant.GetInstance.CRM_Answer;

                case FunctionKeyType.Release:
                    return CConstant.GetInstance.TS_HANGUP;

                case FunctionKeyType.ExtensionCall:
                    return CConstant.GetInstance.Btn_ExtensionCall;

                case FunctionKeyType.GroupCall:
                    return CConstant.GetInstance.Btn_ICDGroupCall;

                case FunctionKeyType.PagingFixed:
                    return CConstant.GetInstance.Btn_PagingFixed;

                case FunctionKeyType.Blank:
                    return CConstant.GetInstance.CC_BLANK;
            }
            // Reached for any value outside 1 to 16, for example (FunctionKeyType)0 or 17, so
            // callers must handle a null label.
            return null;
        }

        /// <summary>
        /// Returns the position of the first matching pair, or -1. Every pair's First must be a
        /// non-null Button, or the cast or the Equals call throws.
        /// </summary>
        protected int FindKeyMappingIndex(Button button)
        {
            for (int i = 0; i < m_FunctionKeyMappings.Count; ++i)
            {
                if (((Button)m_FunctionKeyMappings[i].First).Equals(button))
                {
                    return i;
                }
            }
            return -1;
        }

        public Pair FindKeyMapping(Button button)
        {
            foreach (Pair pair in m_FunctionKeyMappings)
            {
                if (((Button)pair.First).Equals(button))
                {
                    return pair;
                }
            }
            return null;
        }

        /// <summary>
        /// The list is kept by reference, not copied, so changes made here are seen by whoever
        /// passed it in and by GetFunctionKeyMappings callers.
        /// </summary>
        public CFunctionKeyStructures(List<Pair> buttonKeyMap)
        {
            m_FunctionKeyMappings = buttonKeyMap;
        }


        public List<Pair> GetFunctionKeyMappings()
        {
            return m_FunctionKeyMappings;
        }


        /// <summary>
        /// Replaces the list slot with a new Pair instead of changing the old one, so code still
        /// holding the old Pair keeps the previous parameter.
        /// </summary>
        public void SetFunctionKey(Button targetButton, StFunctionKeyParam functionKeyParam)
        {
            if (targetButton == null)
            {
                return;
            }

            Pair oldPair = FindKeyMapping(targetButton);
            if (oldPair == null)
            {
                return;
            }
            Pair newPair = new Pair(targetButton, functionKeyParam);
            int nIndex = FindKeyMappingIndex(targetButton);

            if (nIndex != -1)
            {
                m_FunctionKeyMappings[nIndex] = newPair;
            }

        }


        public void SwapKeyFunctions(Button sourceButton, Button targetButton)
        {
            if (sourceButton == null || targetButton == null)
            {
                return;
            }

            Pair sourcePair = FindKeyMapping(sourceButton);
            Pair targetPair = FindKeyMapping(targetButton);

            if (sourcePair == null || targetPair == null)
            {
                return;
            }

            // Both parameters are read before either slot is written, so the second SetFunctionKey
            // still sees the original source value. For example, A=Hold and B=Transfer become
            // A=Transfer and B=Hold, and swapping a button with itself changes nothing.
            StFunctionKeyParam sourceKeyParam = (StFunctionKeyParam)sourcePair.Second;
            StFunctionKeyParam targetKeyParam = (StFunctionKeyParam)targetPair.Second;

            this.SetFunctionKey(sourceButton, targetKeyParam);
            this.SetFunctionKey(targetButton, sourceKeyParam);
        }
    }
}
