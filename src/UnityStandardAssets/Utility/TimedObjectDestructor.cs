/*
 * Destroys its own GameObject m_TimeOut seconds after Awake. When m_DetachChildren is set, it
 * first unparents the children so they survive the destruction.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class TimedObjectDestructor : MonoBehaviour
    {
        [SerializeField] private bool m_DetachChildren;
        [SerializeField] private float m_TimeOut = 1.0f;


        private void Awake() 
        {
            Invoke("DestroyNow", m_TimeOut);
        }


        private void DestroyNow() 
        {
            if (m_DetachChildren) {
                transform.DetachChildren();
            }
            DestroyObject(gameObject);
        }
    }
}
