// The host's session: the first scene, the frame loop and the typed commands (see Program.cs).
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class HostSession
{
    public readonly string DataPath;
    public readonly string AssetsPath;
    bool m_quit;

    public HostSession(string dataPath, string assetsPath)
    {
        DataPath = Path.GetFullPath(dataPath);
        AssetsPath = Path.GetFullPath(assetsPath);
    }

    /// <summary>The repository's 002_zenrelin/data, found from this assembly's folder upwards.</summary>
    public static string FindAssets()
    {
        for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
        {
            string path = Path.Combine(dir.FullName, "002_zenrelin/data");
            if (Directory.Exists(path)) return path;
        }
        return Path.Combine(Directory.GetCurrentDirectory(), "002_zenrelin/data");
    }

    /// <summary>
    /// The game's own setting for its server (read by GameRoot.PrintConfig): version; update URL;
    /// server domain; server IP, here the server stand-in on 127.0.0.1:port (login port, logic port+1)
    /// and the update server on 127.0.0.1:update (its CDN too); with none, the URL is empty, as in the editor.
    /// </summary>
    public void WritePreConfig(int port, int update = 0)
    {
        string dir = Path.Combine(DataPath, "persistent");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "pre_config.cf"), Constants.APP_VERSION + ";"
            + (update > 0 ? "http://127.0.0.1:" + update + "/" : "") + ";127.0.0.1;127.0.0.1:" + port);
    }

    /// <summary>
    /// Names the data folders and builds the first scene: the resource update (UpdateSys), then,
    /// when it reports its end, the _GameRoot object with GameRoot.
    /// </summary>
    public void Start()
    {
        StandInPlayer.Setup(Path.Combine(DataPath, "persistent"), AssetsPath);
        StandInPlayer.LevelLoaded -= BuildLevel;
        StandInPlayer.LevelLoaded += BuildLevel;
        // The update writes under the same root GameRoot.Start names.
        TortaDorTools.AvailablePath = Application.persistentDataPath + Path.DirectorySeparatorChar;
        new GameObject("UpdateSys").AddComponent<UpdateSys>().Init(restart => new GameObject(GameRoot.cRootName).AddComponent<GameRoot>());
    }

    /// <summary>What a level's scene holds that the code finds by name: the main city's 3D window and its camera, the main one; the sky.</summary>
    static void BuildLevel(string level)
    {
        if (level != "zhucheng_02") return;
        // The scene's art is missing: a placeholder, which makes the parts the window looks up.
        GameObject window = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("mainCity3D_ui_window", typeof(GameObject)));
        window.name = "mainCity3D_ui_window";
        GameObject camera = window.transform.Find("DragCamera").gameObject;
        camera.AddComponent<Camera>();
        camera.tag = "MainCamera";
        GameObject sky = new GameObject("tiankong");
        sky.tag = "tiankong";
        foreach (string part in new[] { "fx_star", "zhucheng_tiankong", "zhucheng_heiye", "fx_yangguang" })
            new GameObject(part).transform.parent = sky.transform;
        sky.transform.Find("zhucheng_tiankong").gameObject.AddComponent<MeshRenderer>();
    }

    /// <summary>Paces frames at the player's 30 per second, so replies and loads arrive as they would.</summary>
    public bool RealTime;

    public void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            DateTime start = DateTime.UtcNow;
            StandInPlayer.RunFrame();
            int left = (int)(StandInPlayer.FrameStep * 1000 - (DateTime.UtcNow - start).TotalMilliseconds);
            if (RealTime && left > 0) System.Threading.Thread.Sleep(left);
        }
    }

    /// <summary>Runs one typed command; false once the session has quit.</summary>
    public bool Run(string line, TextWriter output)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return true;
        string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        switch (parts[0])
        {
            case "frames":
                Frames(parts.Length > 1 ? int.Parse(parts[1]) : 1);
                break;
            case "click":
            {
                GameObject go = Find(parts.Length > 1 ? parts[1] : "");
                if (go == null) { output.WriteLine("no object " + parts[1]); break; }
                // A window's button carries the game's UIButtonMessage in its prefab; the prefabs are
                // missing, so a button with no click receiver gets that one, as the prefab would give.
                bool listened = false;
                foreach (UIEventListener l in go.GetComponents<UIEventListener>()) listened |= l.onClick != null;
                if (!listened && go.GetComponents<UIButtonMessage>().Length == 0) go.AddComponent<UIButtonMessage>();
                UICamera.Notify(go, "OnPress", true);
                UICamera.Notify(go, "OnPress", false);
                UICamera.Notify(go, "OnClick", null);
                Frames(1);
                break;
            }
            case "type":
            {
                GameObject go = Find(parts.Length > 1 ? parts[1] : "");
                UIInput input = go != null ? go.GetComponent<UIInput>() : null;
                if (input == null) { output.WriteLine("no input " + (parts.Length > 1 ? parts[1] : "")); break; }
                input.value = parts.Length > 2 ? parts[2] : "";
                Frames(1);
                break;
            }
            case "key":
            {
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), parts[1], true);
                StandInPlayer.SetKey(key, true);
                Frames(1);
                StandInPlayer.SetKey(key, false);
                Frames(1);
                break;
            }
            case "tree":
            {
                if (parts.Length > 1)
                {
                    GameObject go = Find(parts[1]);
                    if (go == null) output.WriteLine("no object " + parts[1]);
                    else Print(go.transform, 0, output);
                }
                else foreach (GameObject root in StandInPlayer.Roots) Print(root.transform, 0, output);
                break;
            }
            case "quit":
                Quit();
                return false;
            default:
                output.WriteLine("unknown command " + parts[0]);
                break;
        }
        output.Flush();
        return true;
    }

    public void Quit()
    {
        if (m_quit) return;
        m_quit = true;
        StandInPlayer.Quit();
    }

    /// <summary>An object by its path from a root object, such as "_GameRoot/UIRoot/LoginWindow".</summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split(new[] { '/' }, 2);
        foreach (GameObject root in StandInPlayer.Roots)
        {
            if (root.name != names[0]) continue;
            if (names.Length == 1) return root.gameObject;
            Transform t = root.transform.Find(names[1]);
            if (t != null) return t.gameObject;
        }
        return null;
    }

    static void Print(Transform t, int depth, TextWriter output)
    {
        var sb = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
        if (!t.gameObject.activeSelf) sb.Append(" (inactive)");
        // GetComponents, unlike GetComponent on a placeholder, adds nothing to the object it reads.
        foreach (UILabel label in t.GetComponents<UILabel>())
            if (!string.IsNullOrEmpty(label.text)) sb.Append(" \"").Append(label.text).Append('"');
        foreach (UIInput input in t.GetComponents<UIInput>()) sb.Append(" [").Append(input.value).Append(']');
        output.WriteLine(sb.ToString());
        for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1, output);
    }
}
