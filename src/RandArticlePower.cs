/*
 * A power meter. Init caches the slider and resets speed; when asked, it also destroys generated
 * strips and sets the red and green zones. AddPowerValue, called each physics step by
 * PlayController, moves the slider back and forth and turns the needle to match. Judge ranks the
 * stopped value: inside red is perfect, otherwise inside any green zone is win, else lose.
 * SetArticlePower draws zone strips as rotated, partly filled images, and Init later destroys
 * those clones.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public struct ArticleScope
{
    public ArticleScope(float startScope,float endScope)
    {
        this.endScope = endScope;
        this.startScope = startScope;
    }
    /// <summary>
    ///指针值必须大于开始值
    /// </summary>
    public float startScope;
    /// <summary>
    /// 指针值必须小于结束值
    /// </summary>
    public float endScope;
    /// <summary>
    /// 判断范围
    /// </summary>
    public bool Contain(float num)
    {
        // Both ends are inclusive: for 500..700, both 500 and 700 count.
        if (num <= this.endScope && num >= this.startScope)
        {
            return true;
        }
        return false;
    }
}
/// <summary>
/// 随机成绩
/// </summary>
public class RandArticlePower : MonoBehaviour
{
    /// <summary>
    /// 进度条上的速度
    /// </summary>
    public float speed = 0.3f;
    /// <summary>
    /// 红色区域
    /// </summary>
    private ArticleScope redArea;
    /// <summary>
    /// 绿色区域
    /// </summary>
    private ArticleScope[] greenScope = new ArticleScope[1];
    /// <summary>
    /// 力量进度条
    /// </summary>
    [SerializeField]
    [Header("最大的力量")]
    public float maxPower=200;
    /// <summary>
    /// 指针显示力量文本
    /// </summary>
    public Text text;
    public Text maxPower_text;

    /// <summary>
    /// 直针
    /// </summary>
    public Transform zhizhen;
    /// <summary>
    /// 长度条
    /// </summary>
    System.Collections.Generic.List<GameObject> stripList = new System.Collections.Generic.List<GameObject>();
    public RectTransform greengo;
    public RectTransform bluego;

    public RectTransform greenParant;
    public RectTransform blueParant;
    /// <summary>
    /// 最大的的角度
    /// </summary>
    public float maxAngle;
    /// <summary>
    /// 最小的角度
    /// </summary>
    public float minAngle;

    RectTransform thisrectTransform;
    Slider slider;
    private float currSpeed;

    bool IPlay;
   
    // Start is called before the first frame update
    void Start()
    {

    }
    public void Init(bool isRestPwoerNum = true)
    {
        thisrectTransform = GetComponent<RectTransform>();
        slider = GetComponent<Slider>();

        currSpeed = speed;
        // When false, the zones and strips from the last reset are kept; the slider, speed and
        // needle reset either way.
        if (isRestPwoerNum)
        {
            foreach (GameObject item in stripList)
            {
                Destroy(item);
            }
            stripList.Clear();

            SetFixedPower();

            maxPower_text.text = maxPower.ToString();
        }
        slider.maxValue = maxPower;
        slider.value = 1;
        // The needle returns to minAngle, matching a near-empty bar.
        zhizhen.rotation = Quaternion.Euler(0, 0, minAngle);
    }

    /// <summary>
    /// 区分进度条的快慢
    /// </summary>
    private float Jspeed()
    {
        // The middle band, from 30% to 70% of maxPower exclusive, moves 1.5 times as fast; for
        // maxPower 200 that is 60 to 140.
        if (slider.value>maxPower*0.3f&& slider.value < maxPower*0.7f)
        {
            return 1.5f;
        }
        return 1;
    }
    /// <summary>
    /// 计算当前的速度
    /// </summary>
    public float AddPowerValue()
    {
        // Jspeed reads the value before the step. With maxPower 200 and speed 0.3 the value goes
        // from 1 to 61, then 61 is in the middle band so it goes to 151, then to 211, which the
        // slider clamps to 200.
        slider.value +=maxPower* currSpeed* Jspeed();
        // The slider clamps to its range, so landing exactly on an end is what flips the
        // direction.
        if (slider.value == slider.maxValue || slider.value == 0)
        {
            currSpeed = -currSpeed;
        }
       
        zhizhen.rotation = Quaternion.Euler(0, 0, ComputingAngle(slider.value, maxPower));
        // Rounded to a whole number, while the slider keeps the unrounded value.
        return Mathf.RoundToInt(slider.value);
    }

    private void SetFixedPower()
    {
        // Red is the sixth of eleven equal slices: 90.9 to 109.1 for maxPower 200. Green spans the
        // whole range, so any other value from 0 to maxPower counts as a win.
        float oneScope = maxPower / 11.0f;
        //红色的开始值
        redArea.startScope = 5 * oneScope;
        redArea.endScope = 6 * oneScope;
      
        greenScope[0].startScope = 0;
        greenScope[0].endScope = maxPower;

       

    }
    /// <summary>
    /// 随机获取绿色范围和红色范围
    /// </summary>
    private void Rand()
    {
        float redrand = Random.Range(3/100.0f, 6 / 100.0f);
        redArea.startScope = Random.Range(maxPower/2, maxPower - (int)(maxPower * redrand));
        redArea.endScope = redArea.startScope + (int)(maxPower * redrand);

        //红色区域
            Debug.Log($"蓝色------开始-----{redArea.startScope}结束--------{redArea.endScope}");

        for (int i = 0; i < 11; i++)
        {
            float greenrand = Random.Range(4 / 100.0f, 10 / 100.0f);
            greenScope[i].startScope = Random.Range(maxPower/1.5f, maxPower - (int)(maxPower * greenrand));
            greenScope[i].endScope = greenScope[i].startScope + (int)(maxPower * greenrand);
            Debug.Log($"绿色-------开始-----{greenScope[i].startScope}结束--------{greenScope[i].endScope}");

        }
    }

    /// <summary>
    /// 生成随机的等级值
    /// </summary>
    public void SetArticlePower(ArticleScope blueScope,params ArticleScope[] greenScopes)
    {

        // The blue strip is drawn from one scope and green from any number of scopes; all clones
        // go into stripList.
        Generate(bluego, blueParant, new ArticleScope[] { blueScope });
        Generate(greengo, greenParant, greenScopes);
    }

    private void Generate(Transform go, Transform parant, params ArticleScope[] Scopes)
    {
        // The template is hidden and used only as the source for clones.
        go.gameObject.SetActive(false);
        for (int i = 0; i < Scopes.Length; i++)
        {
            ArticleScope scope = Scopes[i];
            Transform copy = Instantiate(go, parant);
            stripList.Add(copy.gameObject);
            copy.gameObject.SetActive(true);
            RectTransform strip = copy.GetComponent<RectTransform>();
            NewSetPointSize(scope, strip);
        }
    }

    private void SetPointSize(ArticleScope resscope,RectTransform rectgo)
    {
        // Maps the scope linearly onto this rect's width, centered: with width 400, startScope 100
        // of 200 gives x 0. The strip tweens in from the left edge.
        float minX = thisrectTransform.sizeDelta.x * (resscope.startScope / maxPower) - thisrectTransform.sizeDelta.x / 2;
        rectgo.localPosition = new Vector2(-thisrectTransform.sizeDelta.x / 2, 0);
        rectgo.DOLocalMoveX(minX, 0.3f).SetEase(Ease.InOutCirc);
        float maxX = thisrectTransform.sizeDelta.x * (resscope.endScope / maxPower) - thisrectTransform.sizeDelta.x / 2;
        rectgo.sizeDelta = new Vector2(maxX - minX, rectgo.sizeDelta.y);
    }
    private void NewSetPointSize(ArticleScope resscope, RectTransform rectgo)
    {
        double widthRatio = (resscope.endScope - resscope.startScope) / maxPower;
        // Zone width becomes a fill scaled by a third: 20 of 200 gives 0.0333. The strip then
        // rotates over 1 s to the needle angle of its start.
        double fillAmount = 0.333 * widthRatio;
        rectgo.GetChild(0).GetComponent<UnityEngine.UI.Image>().fillAmount = (float)fillAmount;
        float startRatio = resscope.startScope / maxPower;
        float angle = minAngle + (maxAngle - minAngle) * startRatio;
        rectgo.DORotate(new Vector3(0, 0,angle),1);
    }
    /// <summary>
    /// 获取区分的最大值
    /// </summary>
    public float GetMaxPower()
    {
        return maxPower;
    }

    public Rank Judge(out int Power)
    {
        return Judge(slider.value,out Power);
    }
    /// <summary>
    /// 判断
    /// </summary>
    private Rank Judge(float pointerValue, out int power)
    {
        power = Mathf.RoundToInt(pointerValue);
        // Red is checked first, so a value inside both red and green ranks perfect.
        if (redArea.Contain(pointerValue) == true)
        {
            Debug.Log("完美");
            return  Rank.perfect;
        }
        else
        {
            for (int i = 0; i < greenScope.Length; i++)
            {
                if (greenScope[i].Contain(pointerValue))
                {
                    return Rank.win;
                }
            }
        }
        Debug.Log("失败");
        return Rank.lose;
    }

    /// <summary>
    /// 计算角度
    /// </summary>
    private float ComputingAngle(float num, float max)
    {
        // Linear map from value to angle: half of max gives the midpoint of minAngle and maxAngle.
        float point = num / max;//占比
        float anglemax = maxAngle - minAngle;
        return minAngle + anglemax * point;
    }

    private float AcceleratedSpeed(float from, float to,float i)
    {
        // Steps from by i while it is below to, and otherwise returns to.
        if (from<to)
        {
            from += i;
            return from;
        }
        return to;
    }
}
