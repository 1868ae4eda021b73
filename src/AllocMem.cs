/*
 * Draws an on-screen box of memory and timing figures in OnGUI, along with the saved stage values
 * and any text set through SetDebugData. Each GUI call reads the managed heap size and tracks the
 * peak. It notices a new generation-0 collection by comparing the collection count against the
 * last value seen. Every 0.3 s or more it samples how much the heap grew. In edit mode it draws
 * only when showInEditor is set.
 */
using System.Text;
using UnityEngine;
using System;

/// <summary>
/// Displays the size of currently allocated memory to screen.
/// </summary>
[ExecuteInEditMode]
public class AllocMem : MonoBehaviour
{
    public		bool		show = true;
    public		bool		showFPS;
	/// <summary>
	/// Static, so any script can set it through SetDebugData and it outlives scene changes; when it
	/// is null, Append adds nothing.
	/// </summary>
	public static string debug_data = null;	//デバック情報

    // Bunch of variables
    private     float       lastAllocSet = -9999;
    private     int         lastAllocMemory;
    private     float       lastCollect;
    private     float       lastCollectNum;
    private     float       delta;
    private     float       lastDeltaTime;
    private     int         allocRate;
    private     int         lastAllocMemory2;
    private     int         allocMem;
    private     int         collectAlloc;
    private     int         peakAlloc;
    public      bool        showInEditor;

    public void Start()
    {
        // OnGUI here uses only GUI.Box and GUI.Label with fixed rects, so the automatic layout
        // pass is turned off.
        useGUILayout = false;
    }

	//デバック情報のセット
	public static void SetDebugData(string data)
	{
		debug_data = data;
	}

    public void OnGUI()
    {
        if (!show || (!Application.isPlaying && !showInEditor))
        {
            return;
        }

        int collectNum = GC.CollectionCount(0);
        // A changed gen-0 count means at least one collection ran since the last GUI call.
        if (lastCollectNum != collectNum)
        {
            lastCollectNum = collectNum;
            // delta is the real time between the last two collections that were noticed, shown as
            // the collection frequency.
            delta = Time.realtimeSinceStartup - lastCollect;
            lastCollect = Time.realtimeSinceStartup;
            lastDeltaTime = Time.deltaTime;
            // allocMem still holds the previous call's reading here, so collectAlloc keeps the
            // heap size seen just before the collection.
            collectAlloc = allocMem;
        }

        allocMem = (int)GC.GetTotalMemory(false);
        peakAlloc = allocMem > peakAlloc ? allocMem : peakAlloc;


        if (Time.realtimeSinceStartup - lastAllocSet > 0.3f)
        {
            // The growth over the last sample window of at least 0.3 s, not scaled to per second.
            int diff = allocMem - lastAllocMemory;
            lastAllocMemory = allocMem;
            lastAllocSet = Time.realtimeSinceStartup;

            // A drop means memory was freed, so the previous rate is kept instead of showing a
            // negative one.
            if (diff >= 0)
            {
                allocRate = diff;
            }
        }

        StringBuilder text = new StringBuilder();
        text.Append("Currently allocated：");
        // Bytes divided by 1,000,000, so 12,345,678 bytes show as "12".
        text.Append((allocMem / 1000000.0F).ToString("0"));
        text.Append("mb\n");

        text.Append("Peak allocated:");
        text.Append((peakAlloc / 1000000.0F).ToString("0"));
        text.Append("mb (last\tcollect ");
        text.Append((collectAlloc / 1000000.0F).ToString("0"));
        text.Append(" mb)\n");

        text.Append("Allocation rate:");
        text.Append((allocRate / 1000000.0F).ToString("0.0"));
        text.Append("mb\n");

        text.Append("Collection frequency:");
        text.Append(delta.ToString("0.00"));
        text.Append("s\n");

        text.Append("Last collect delta:");
        text.Append(lastDeltaTime.ToString("0.000"));
        text.Append("s (");
        text.Append((1.0F / lastDeltaTime).ToString("0.0"));
        text.Append(" fps)\n");

		// Reads the save data on every GUI event.
		text.Append("現在ステージ" + SaveManager.FindSaveData().current_stage + "\n");
		text.Append("クリアしたステージ" + SaveManager.FindSaveData().clear_stage + "\n");
		text.Append(debug_data);

        if (showFPS)
        {
            text.Append("\n" + (1.0F / Time.deltaTime).ToString("0.0") + " fps");
        }

        // The box is 16 pixels taller to make room for the extra FPS line.
        GUI.Box(new Rect(5, 5, 310, 125 + (showFPS ? 16 : 0)), string.Empty);
        GUI.Label(new Rect(10, 5, 1000, 200), text.ToString());
    }
}
