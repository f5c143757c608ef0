using UnityEngine;
using System.IO; // For working with file paths
using System; // For working with system environment
using Michsky.MUIP;

public class Screenshot_Script : MonoBehaviour
{
    public int screenshotWidth = 1920;
    public int screenshotHeight = 1080;

    public string screenshotFolderName = "Aria's Canvas";

    [SerializeField] NotificationManager notificationManager;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F12))
        {
            TakeScreenshot();
        }
    }

    void TakeScreenshot()
    {
        // Specify the folder to save the screenshot in
        string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures, Environment.SpecialFolderOption.Create), screenshotFolderName);
        DateTime time = DateTime.Now;
        // Adding ticks to the seconds keeps two quick presses within the same second from
        // producing the same file name.
        string filename = "screenshot_" + time.ToString("dd_MM_yyyy-HH_mm_ss-fffffff") + ".png";

        // Check if the folder exists, if not, create it
        if (!Directory.Exists(folderPath))
        {
            // CreateDirectory also builds any missing parent folders.
            Directory.CreateDirectory(folderPath);
        }

        // Specify the path to save the screenshot
        string path = Path.Combine(folderPath, filename);

        // Call the method to capture the screenshot
        ScreenCapture.CaptureScreenshot(path, 1);

        // Display a message to indicate that the screenshot has been taken
        notificationManager.description = "Screenshot taken and saved to " + path;
        notificationManager.UpdateUI();
        notificationManager.OpenNotification();
    }
}
