using UnityEngine;

namespace FH.Core.Architecture.Pool
{
    public class GeneralPoolMember : MonoBehaviour
    {
        [SerializeField]
        private string prototypeId;

        public string PrototypeId => prototypeId;
    }
}
