using System.Collections;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Each entry is scheduled once, in Awake, and fires after its own delay.
    /// </summary>
    public class TimedObjectActivator : MonoBehaviour
    {
        public Entries entries = new Entries();
        public enum Action
        {
            Activate, // activate target gameobject/s
            Deactivate, // deactivate target gameobject/s
            Destroy, // destroy target gameobject/s (can also have a delay before destruction)
            ReloadLevel, // reload the current level
            Call // call a method
        }

        private void Awake()
        {
            // activate all entries
            foreach (Entry entry in entries.entries)
            {
                switch (entry.action)
                {
                    case Action.Activate:
                        StartCoroutine(Activate(entry));
                        break;
                    case Action.Deactivate:
                        StartCoroutine(Deactivate(entry));
                        break;
                    case Action.Destroy:
                        // The engine runs this delayed destroy itself, so it does not depend on
                        // this component's coroutines still running.
                        Destroy(entry.target, entry.delay);
                        break;
                    case Action.ReloadLevel:
                        StartCoroutine(ReloadLevel(entry));
                        break;
                }
            }
        }

        private IEnumerator Activate(Entry entry)
        {
            // WaitForSeconds counts scaled time, so a timeScale of 0 holds the action back.
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(true);
        }

        private IEnumerator Deactivate(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(false);
        }

        private IEnumerator ReloadLevel(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);
            // Reloads whichever scene is loaded at the moment the delay ends.
            Application.LoadLevel(Application.loadedLevel);
        }

        /// <summary>
        /// Serializable so the entry array can be edited in the Inspector.
        /// </summary>
        [System.Serializable]
        public class Entry
        {
            public GameObject target; // the game object to target
            public Action action; // the action to perform
            public float delay; // the time delay for the action
        }

        [System.Serializable]
        public class Entries
        {
            public Entry[] entries; // the entries for this object
        }
    }
}
