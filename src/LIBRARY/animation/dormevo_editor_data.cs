using System.Collections.Generic;
using System;
using UnityEngine;

namespace Dorretix
{
    [Serializable]
    public class DormevoEditorData
    {
        public DormevoScriptableContainer   DormevoScriptableData;
        public long                     TimeStamp
        {
            get 
            {
                // Throws if DormevoScriptableData is null, unlike AnimationData, which returns
                // null.
                return DormevoScriptableData.TimeStamp;
            }
            set
            {
                DormevoScriptableData.TimeStamp = value;
            }
        }

        public void UpdateTimeStamp()
        {
            // Local time in 100-nanosecond ticks.
            TimeStamp = DateTime.Now.Ticks;
        }

        public List<DormevoAnimationData> AnimationData
        {
            get
            {
                if (DormevoScriptableData != null)
                {
                    return DormevoScriptableData.AnimationData;
                }

                return null;
            }
        }


        [Serializable]
        public class DormevoAnimationData
        {
            [DynamicTooltip("GetAnimationHash")]
            public string                   Name = "Undefined";

            public DormevoRootFolder            RootFolder;

            public string GetAnimationHash()
            {
                // Animator.StringToHash of a state name gives the same value as that state's
                // shortNameHash.
                return "Animation Hash: " + Animator.StringToHash(Name).ToString();
            }


            public DormevoAnimationData(string name)
            {
                Name        = name;
                RootFolder  = new DormevoRootFolder();
            }
        }
    }
}
