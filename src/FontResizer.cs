using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the maximum font size once, on the first frame, on screens whose diagonal is at most the
/// target size.
/// </summary>
public class FontResizer : MonoBehaviour
    {
        //assign the proper screen size and font sizes in the inspector, and then add this script as a component to any GUI-Text
        
        //how many inches do you want to scale the font on? 
        public float targetDiagonalInches = 5.5f;
        
        /// <summary>
        /// minimumFontSize is never applied.
        /// </summary>
        public int minimumFontSize = 50;
        public int maximumFontSize = 60;
        
        //handy to see what your current inch size is, you may want to output this to the console, to find the perfect value for your target device
        public float currentDiagonalInches = 0.0f;
        
        //private vars
        float width;
        float height;
        float ypotinousa;
    	bool firstUpdate = true;
    	public Text thisText;
    
        void Update ()
            {
                if(firstUpdate == true)
                    {
                        firstUpdate = false;
                        ScreenInch();
                        ChangeFontSize();
                    }
            }
    
        /// <summary>
        /// Diagonal in pixels divided by dpi; 1080x1920 at 400 dpi gives about 5.5 inches.
        /// </summary>
        void ScreenInch()
            {
                width = Screen.width * Screen.width;
                height = Screen.height * Screen.height;
                ypotinousa = width + height;
                ypotinousa = Mathf.Sqrt(ypotinousa);
                
                // Screen.dpi can be 0 when unknown, which makes this infinite so the size is left
                // unchanged.
                currentDiagonalInches = ypotinousa / Screen.dpi;
            }
        
        void ChangeFontSize()
            {
                if(currentDiagonalInches <= targetDiagonalInches)
                    {
                        thisText.fontSize = maximumFontSize;
                    }
            }
    }
