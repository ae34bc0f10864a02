// Stand-in for the iTween package: Unity's renderer draws a tween, so RotateBy does nothing here.
using System.Collections;

public class iTween
{
    public enum LoopType { loop }

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void RotateBy(UnityEngine.GameObject target, Hashtable args) { }
}
