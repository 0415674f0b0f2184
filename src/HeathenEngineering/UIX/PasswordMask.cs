using UnityEngine;
using UnityEngine.UI;

namespace HeathenEngineering.UIX
{
    [AddComponentMenu("UI/Northwind/Password Mask")]
    public class PasswordMask : MonoBehaviour
    {
        public Text source;
        public Text mask;
        public bool showRealText;
        public char maskChar = '*';

        // Use this for initialization
        void Start()
        {
            
        }

        // Update is called once per frame
        void Update()
        {
            // Runs every frame, so exactly one of source and mask stays active; the activeSelf
            // checks skip redundant SetActive calls.
            if (showRealText)
            {
                if (mask.gameObject.activeSelf)
                    mask.gameObject.SetActive(false);

                if (!source.gameObject.activeSelf)
                    source.gameObject.SetActive(true);
            }
            else
            {
                if (!mask.gameObject.activeSelf)
                    mask.gameObject.SetActive(true);

                if (source.gameObject.activeSelf)
                    source.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Refreshes the masked text
        /// </summary>
        public void RefreshText()
        {
            // Rebuilds the mask from source.text as it stands now.
            SourceTextChanged(source.text);
        }

        /// <summary>
        /// Hooked by listeners of the <see cref="source"/> UI.Text.onValueChanged event.
        /// This updates the masked text display.
        /// </summary>
        /// <param name="source">The new source text</param>
        public void SourceTextChanged(string source)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // One maskChar per source character, so "abc" becomes "***" and an empty source yields
            // an empty mask.
            for (int i = 0; i < source.Length; i++)
            {
                builder.Append(maskChar);
            }

            mask.text = builder.ToString();
        }

        /// <summary>
        /// Toggles <see cref="showRealText"/>
        /// </summary>
        /// <param name="showMasked">True to mask the text, false to show the actual text</param>
        public void ShowMask(bool showMasked)
        {
            // Inverted: ShowMask(true) sets showRealText to false.
            showRealText = !showMasked;
        }

        /// <summary>
        /// Toggles <see cref="showRealText"/>
        /// </summary>
        /// <param name="showRealText"></param>
        public void ShowRealText(bool showRealText = true)
        {
            // The parameter shadows the field, hence the explicit this.
            this.showRealText = showRealText;
        }

        /// <summary>
        /// Toggles between masked = false and masked = true modes.
        /// </summary>
        public void ToggleMask()
        {
            showRealText = !showRealText;
        }
    }
}
