using System.Collections.Generic;
using UnityEngine;

namespace FH.Core.Architecture.Pool
{
    /// <summary>
    /// Keeps copies of registered prototypes; an inactive copy is free to be taken again.
    /// </summary>
    public class GeneralPool : MonoBehaviour
    {
        private Dictionary<string, GeneralPoolMember> prototypes = new Dictionary<string, GeneralPoolMember>();
        private Dictionary<string, List<GeneralPoolMember>> instances = new Dictionary<string, List<GeneralPoolMember>>();

        /***************************************/

        public bool TryPushPrototype(GeneralPoolMember prototype)
        {
            if (prototypes.ContainsKey(prototype.PrototypeId))
            {
                return false;
            }

            prototypes.Add(prototype.PrototypeId, prototype);
            instances.Add(prototype.PrototypeId, new List<GeneralPoolMember>());
            return true;
        }

        /// <summary>
        /// An inactive instance: a free one, else a new copy when createIfNoneFree.
        /// </summary>
        public GeneralPoolMember TakeInstance(string prototypeId, bool createIfNoneFree)
        {
            List<GeneralPoolMember> members = instances[prototypeId];
            GeneralPoolMember instance = members.Find(member => !member.gameObject.activeSelf);
            if (instance == null && createIfNoneFree)
            {
                instance = Instantiate(prototypes[prototypeId], transform);
                instance.gameObject.SetActive(false);
                members.Add(instance);
            }
            return instance;
        }
    }
}
