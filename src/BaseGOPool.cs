/*
 * Keeps reusable copies of one prefab. Get takes an idle object from the inactive queue or
 * instantiates the prefab, places it and records it in the active list. Remove hides a returned
 * object and queues it again, or destroys it once the queue is past its cap. The prefab must be
 * set and Init called before Get, since Init supplies the root Transform that idle objects are
 * parked under. RemoveAll sends every active object back through Remove, and GOPoolManager drives
 * these calls by pool name.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
public class BaseGOPool
{
    protected Queue m_queue_false; // 非激活态(已经创建在池子里,却没有被取用的队列)                                         
    protected List<GameObject> m_queue_true;  //激活状态（已经被取用的队列）         
    /// <summary>
    /// Cap read by Remove; the maxCount setter can change it after construction.
    /// </summary>
    protected int m_maxCount = m_defaultMaxCount;  //默认的池子中可缓存的物体队列中的最大可容量。可以通过set方法进行设置                                
    protected GameObject m_prefab; //预设体。用来生成物体的参考物体                                 
    protected string m_poolName;
    protected Transform m_trans;
    protected const int m_defaultMaxCount = 10;
    public BaseGOPool()
    {
        m_maxCount = m_defaultMaxCount;
        m_queue_false = new Queue();
        m_queue_true = new List<GameObject>();
    }
    public GameObject prefab { set { m_prefab = value; } }
    public int maxCount { set { m_maxCount = value; } }
    public virtual void Init(string poolName, Transform trans)
    {
        this.m_poolName = poolName;
        this.m_trans = trans;

    }
    // 得到队列中第一个物体    
    public virtual GameObject Get(Vector3 posint, float lifetime = 1f, Transform parant = null)
    {
        // lifetime is only checked here: a negative value returns null, and otherwise the value
        // has no effect.
        if (lifetime < 0) return null;//物质的生存期   
        GameObject go = null;
        if (m_queue_false.Count > 0)
        {
            go = m_queue_false.Dequeue() as GameObject;   // 队列中有，则直接泽出队列中已经存在的物体
        }
        else
        {
            go = GameObject.Instantiate(m_prefab);  // 队列中没有，则新建一个预先定义好的prefab，　并且　×
            // A new object stays hidden while it is placed and reparented, and is activated only
            // at the end.
            go.SetActive(false);
        }
        // The object goes to the world position posint; local rotation and scale are reset.
        go.transform.SetParent(parant ?? m_trans,true);
        go.transform.position = posint;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        m_queue_true.Add(go); //将取到的物体加到激活列表里面
        go.SetActive(true);   // 　一定要记住别忘记激活啊～　不然这个物体是看不到滴～ヾ(｡>﹏<｡)ﾉﾞ

        return go;   // 永远都要返回一个泽出的物体啊～　不然我们要它干什么呢？
    }

    public GameObject Get(Vector3 posint, Transform panret, float lifetime)
    {
        // Delegates with no parent, so the object first lands under the pool root and is then
        // reparented here; this SetParent overload keeps its world position.
        GameObject go = Get(posint, lifetime);
        go.transform.SetParent(panret);
        return go;
    }
    // 讲一个已经处于工作状态的物体重新放进缓冲池，　使其不可见＆不可用
    public virtual void Remove(GameObject obj)
    {
        // An object that is already idle is ignored, so returning it twice does not queue it
        // twice.
        if (m_queue_false.Contains(obj)) return;
        m_queue_true.Remove(obj); //　将移除的物体从激活列表中清除掉        
        // The count is checked before enqueueing, so with the default cap of 10 the queue still
        // accepts an eleventh object (10 is not above 10), and the next returned object is
        // destroyed.
        if (m_queue_false.Count > m_maxCount)//　非激活状态的物体也不能太多，这样也是浪费内存的   
        {
            GameObject.Destroy(obj); //传入过来的就已经是一个要移除的物体了，将其销毁
        }
        else
        {
            // Hide and enqueue it
            m_queue_false.Enqueue(obj); //在不超过最大值的情况下将，将移除的物体放进非激活队列里面
            obj.SetActive(false);
            // Reset before being parked under the pool root; Get sets the real position again.
            obj.transform.position = Vector3.zero;
            obj.transform.SetParent(m_trans);
        }
    }
    // 将动态池里面激活的物体统统放回池子，与　Destroy方法有区别！
    public virtual void RemoveAll()
    {
        // Copied first because Remove deletes entries from m_queue_true, which would break
        // iterating that list directly.
        GameObject[] ts = new GameObject[m_queue_true.Count];
        m_queue_true.CopyTo(ts);
        for (int i = 0; i <ts.Length; ++i)
        {
            Remove(ts[i]);
        }
        ts = new GameObject[0];
    }
    //清空队列。（ps：能清空的当然也只是当时我们放如池子中的我们可以操作的物体啊～，不然你官当到省部级就了不起啦～　人家也是照样不给你面子的哟～　(￣^￣)
    public virtual void Destroy()
    {
        // Only empties the idle queue: the queued objects are not destroyed, and the active list
        // is left as it is.
        m_queue_false.Clear();
    }

}
