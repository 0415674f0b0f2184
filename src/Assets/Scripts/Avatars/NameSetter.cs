/*
 * Shows a networked avatar's name by reading the first PhotonView instantiation-data entry as a
 * string and writing it into the UI text on start.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Avatars
{
    public class NameSetter : MonoBehaviour
    {
        public PhotonView photonView;

        public Text nameText;

        private string playerName;

        void Start()
        {
            object[] instantiationData = photonView.instantiationData;
            // Expects the spawner to pass at least one item, with item 0 a string; otherwise the
            // index or cast throws.
            playerName = (string) instantiationData[0];
            SetName(playerName);
        }

        void SetName(string name)
        {
            nameText.text = name;
        }
    }
}
