/*
 * Keeps reusable pools of defender objects and floating callout labels. Start fills the defender
 * pool to PoolSize and creates one hidden label per callout. SpawnDefender and SpawnText take the
 * first pooled entry, then place and enable it. AddToPool and AddTextToPool disable items and
 * return them. When a pool is empty, a fresh instance is created instead.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a pooled object with its cached EnemyScript so a spawn can reset it without another
/// GetComponent.
/// </summary>
public class DefenderObject
{
    public GameObject obj;
    public EnemyScript enemyScript;
}

public class SpawnScript : MonoBehaviour
{
    public int PoolSize = 20;
    public Transform scrollingTextPrefab;
    public GameObject PoolObject;

    private List<DefenderObject> _defenderPool;
    private List<Transform> _scrollingTextPool;

	/// <summary>
	/// Default callout texts, cycled in order by SpawnText; a newline splits each one across lines.
	/// </summary>
	private readonly string[] Callouts = {"CLOSE\nDRIBBLE", "SILKY\nFOOTWORK", "AMAZING\nCONTROL", "WOW", "AWESOME", "SUPERB", "MAGICAL", "NICELY\nDONE", "BRAVO", "BEAUTIFUL", "BELLA", "RAUMDEUTER", "ESPECTACULAR\nDRIBBLE"};
	/// <summary>
	/// The first color is for default callouts, the second for custom labels.
	/// </summary>
	private readonly Color[] CalloutsColor = {new Color(.99f,.83f,.04f), new Color(.957f,.643f,.376f)};

    private int closeCallIndex;

    void Awake()
    {
        _defenderPool = new List<DefenderObject>();
        _scrollingTextPool = new List<Transform>();
    }

    void Start()
    {
        for (int i = 0; i < PoolSize; ++i)
            CreateNewDefender();

        if (scrollingTextPrefab != null)
        {
            for (int i = 0; i < Callouts.Length; ++i)
            {
                var obj = Instantiate(scrollingTextPrefab, Vector3.zero, Quaternion.identity) as Transform;
                obj.guiText.enabled = false;
                obj.guiText.text = Callouts[i] + "\n+1";
				_scrollingTextPool.Add(obj);
            }
        }
    }

    void CreateNewDefender()
    {
        var obj = Instantiate(PoolObject, Vector3.zero, Quaternion.identity) as GameObject;
        obj.SetActive(false);

        var newObject = new DefenderObject();
        newObject.obj = obj;
        newObject.enemyScript = obj.GetComponent<EnemyScript>();
        _defenderPool.Add(newObject);
    }

    public Transform SpawnText(Vector3 position, string label=null)
    {
		// Wraps before reading, so with 13 callouts the 14th default spawn shows the first one
		// again.
		if (closeCallIndex >= Callouts.Length)
            closeCallIndex = 0;

        Color color = label == null ? CalloutsColor[0] : CalloutsColor[1];
        string text = label == null ? Callouts[closeCallIndex] + "\n+1" : label;
        if (label == null)
            closeCallIndex += 1;

        // Overflow labels are created at the position but not recorded here; they join the pool
        // only if later passed to AddTextToPool.
        if (_scrollingTextPool.Count == 0)
        {
            Debug.Log("Empty text pool!");

            var newObj = Instantiate(scrollingTextPrefab, position, Quaternion.identity) as Transform;
            newObj.guiText.text = text;
			newObj.guiText.material.color = color;

            return newObj;
        }

        Transform t = _scrollingTextPool[0];
        t.guiText.enabled = true;

        _scrollingTextPool.RemoveAt(0);
        t.transform.position = position;
		t.guiText.material.color = color;
		// Resets alpha to 1 while keeping the chosen RGB.
		t.guiText.material.color = new Color(t.guiText.material.color.r, t.guiText.material.color.g, t.guiText.material.color.b, 1f);
		t.guiText.text = text;

        var script = t.GetComponent<CloseCallScrollingText>();
        script.alpha = 1f;
        script.enabled = true;
        
        return t;
    }

    public GameObject SpawnDefender(Vector3 position)
    {
        if (_defenderPool.Count == 0)
        {
            Debug.Log("Empty pool!  Consider increasing the pool size of " + PoolSize);

            // This fallback instance is neither deactivated nor reset, and is not added to the
            // pool.
            return Instantiate(PoolObject, position, Quaternion.identity) as GameObject;
        }

        DefenderObject obj = _defenderPool[0];
        _defenderPool.RemoveAt(0);

        obj.obj.transform.position = position;
        obj.obj.SetActive(true);
        obj.enemyScript.Reset();

        return obj.obj;
    }

    public void AddToPool(DefenderObject obj)
    {
        // Deactivates before pooling so pooled defenders stay hidden until respawned.
        obj.obj.SetActive(false);
        _defenderPool.Add(obj);
    }

    public void AddTextToPool(Transform obj)
    {
        obj.guiText.enabled = false;
        obj.GetComponent<CloseCallScrollingText>().enabled = false;
        _scrollingTextPool.Add(obj);
    }
}
