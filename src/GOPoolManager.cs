/*
 * Registry of object pools keyed by name, kept on a singleton component. CreatGOPool makes one
 * pool per name, each with its own root object under a shared "Pool" object. The Get, Remove and
 * RemoveAll wrappers forward to the pool with that name, and do nothing or log an error when the
 * name is unknown.
 */
using UnityEngine;
using System.Collections.Generic;
public class GOPoolManager :UnityDoDesSingle<GOPoolManager>
{
    private Dictionary<string, BaseGOPool> m_poolDic = new Dictionary<string, BaseGOPool>();

    private Transform m_parentTrans;
    private void Awake()
    {
        m_poolDic = new Dictionary<string, BaseGOPool>();
        GameObject go = new GameObject("Pool");
        m_parentTrans = go.transform;
    }

    /// <summary>
    /// A name that is already registered returns the stored pool cast with as, which gives null if
    /// that pool was created as another type.
    /// </summary>
    public T CreatGOPool<T>(string poolname)where T:BaseGOPool,new()
    {
        if (m_poolDic.ContainsKey(poolname))
        {
            return m_poolDic[poolname] as T;
        }
        var gameOBJ = new GameObject(poolname);
        gameOBJ.transform.SetParent(m_parentTrans);
        T gobopool = new T();
        gobopool.Init(poolname,gameOBJ.transform);
        m_poolDic.Add(poolname, gobopool);
        return gobopool;
    }

    public GameObject GetGo(string poolName, Vector3 position, float lifeTime = 1f, Transform parant = null)
    {
        BaseGOPool pool;
        if(m_poolDic.TryGetValue(poolName,out pool))
        {
            return pool.Get(position, lifeTime,  parant);
        }
        Debug.LogError("出现错误此对象池为空----"+ poolName);
        return null;
    }
    /// <summary>
    /// Prewarms a pool: num objects are taken and then all returned, so those within the idle cap
    /// stay queued and the rest are destroyed.
    /// </summary>
    public void GenerateGo(string poolName,int num=1)
    {
        BaseGOPool pool;
        if (m_poolDic.TryGetValue(poolName, out pool))
        {
            for (int i = 0; i < num; i++)
            {
                pool.Get(Vector3.zero, 1, null);
            }
            pool.RemoveAll();
        }
    }
    public void RemoveGo(string poolName,GameObject go)
    {
        BaseGOPool pool;
        if (m_poolDic.TryGetValue(poolName, out pool))
        {
            pool.Remove(go);
        }
    }
    public void RemoveAll(string poolName)
    {
        BaseGOPool pool;
        if (m_poolDic.TryGetValue(poolName, out pool))
        {
            pool.RemoveAll();
        }
    }

    /// <summary>
    /// Destroying the "Pool" root also destroys every pool root and the idle objects parented under
    /// them.
    /// </summary>
    public void OnDestroy()
    {
        m_poolDic.Clear();
        if (m_parentTrans != null)
            Destroy(m_parentTrans.gameObject);
    }

}
