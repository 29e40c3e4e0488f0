using UnityEngine;

public class CurveAnimation : MonoBehaviour
{
    [HideInInspector]
    public Vector3 StartPos;
    [HideInInspector]
    public Vector3 EndPos;

    /// <summary>
    /// The first and last keys are pinned to StartPos and EndPos. Each inner key's time places a
    /// point along AB and its value sets the sideways offset.
    /// </summary>
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0, -1, 0, 1), new Keyframe(1, 1, 1, 0));
    public float pointDistance = 5f;
    public bool isInverse;
    public float totalTime = 1f;
    public float speed = 300;
    public bool useSpeed;
    public iTween.EaseType easeType = iTween.EaseType.easeInCubic;

    Vector3[] path;

    public void StartAnimation()
    {
        // A zero-length move is skipped entirely, so OnMoveToEnd is never sent and anything
        // waiting on it never fires.
        if (Vector3.Distance(StartPos, EndPos) == 0)
        {
            return;
        }
        GenerateRandomPath();
        float t = 0f;
        if (useSpeed)
        {       
            // Travel time is distance over speed, for example 600 units at 300 gives 2 s.
            t = Mathf.Abs((StartPos-EndPos).magnitude/speed);
            iTween.MoveTo(this.gameObject, iTween.Hash("path", path, "islocal", true, "movetopath", false, "time", t, "easetype", easeType, "oncompletetarget", this.gameObject, "oncomplete", "OnMoveToEnd"));
        }
        else
        {
            iTween.MoveTo(this.gameObject, iTween.Hash("path", path, "islocal", true, "movetopath", false, "time", totalTime, "easetype", easeType, "oncompletetarget", this.gameObject, "oncomplete", "OnMoveToEnd"));
            t = totalTime;
        }
        // An attached attack animation is synced to the same flight time.
        RemoteMonsterAttackAni attack = GetComponent<RemoteMonsterAttackAni>();
        if(attack!=null){
            attack.beiginAniTime = t;
            attack.Begin();
        }
    }

    /// Generate the random path from animation curve and target vectors
    /// 计算抛物线
    void GenerateRandomPath()
    {
        // The curve needs at least two keys, or the end index falls outside the array.
        path = new Vector3[animationCurve.keys.Length];
        float w = EndPos.x - StartPos.x;
        float h = EndPos.y - StartPos.y;
        path[0] = StartPos;
        path[animationCurve.keys.Length - 1] = EndPos;
        // Each inner point lies on the line perpendicular to AB through the point at keyFrame.time
        // along AB, at distance pointDistance * |value| from it.
        for (int i = 1; i < animationCurve.keys.Length - 1; i++)
        {
            Keyframe keyFrame = animationCurve.keys[i];
            if (isInverse)
            {
                keyFrame.value = -keyFrame.value;
            } 

            /*
             * Line Function (直线函数): y = mx + c
             * 
             * Point A(x1, y1), Point B(x2, y2) =>
             * Set x = 0 => Point C(0, y+)
             *    m = (y1 - y2) / (x1- x2)
             *    c = y1 - m*x1 => - m*x1 + y1 = c = C.y 
             * 
             * Point E(x, y), Point K(Line Center X, Line Center Y) Function
             * 
             * (x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2) = w^2
             * (KE)^2 + (KF)^2 = (EC)^2 ==> (KE)^2 + (KF)^2 = (KF)^2 + (FC)^2
             * (x - x1/2)^2 + (y - (y1+y2)/2)^2 = w^2/4
             * 
             * Line Perpendicular Function: y = (-1/m)x + c' 
             * => y - c' = ((y-c)/x) * x
             * => c' = y - ((y - c)/x) * x
             */

            //  计算点A(x1, y1). 点B(x2, y2)确定的直线的中点，再以通过中点，并垂直于直线AB的直线上任座标点

            Vector3 pint = new Vector3(StartPos.x + keyFrame.time * w,
                                    StartPos.y + keyFrame.time * h, 0);
            // A vertical AB (equal x) makes the slope infinite, which the solution below still
            // handles; a horizontal AB makes the perpendicular slope infinite, so there the point
            // is placed straight up or down from pint.
            if (h == 0)
            {
                float offset = pointDistance * Mathf.Abs(keyFrame.value);
                path[i] = keyFrame.value > 0 ? pint + Vector3.up * offset : pint - Vector3.up * offset;
                continue;
            }
            float iSlope  = (EndPos.y - StartPos.y) / (EndPos.x - StartPos.x);  //  直线函数斜率 
            float iConstant  = StartPos.y - iSlope * StartPos.x;    //  直线函数常数
            float iPeSlope  = -1/iSlope;    //  垂直于AB直线，并通过中点pint的斜率
            float ipPeConst = pint.y - iPeSlope*pint.x; //  垂直于AB直线，并通过中点pint的常数

            //  求解上述(中点垂直线方程与直线方程)函数的解.
            float fDenominator  = (1 + Mathf.Pow(iPeSlope, 2));   //  求解中间数
            //  Mathf.Pow : 计算x，y的值
            //  equation : y = m*x + c ==> y = -1/m * x + c';
            float fMidNumber    = 2 * (iPeSlope * ipPeConst - pint.x - iPeSlope * pint.y);   //  求解中间数
            float fReduction    = Mathf.Pow(pint.x, 2) + Mathf.Pow(ipPeConst, 2) -
                                            2 * ipPeConst * pint.y + Mathf.Pow(pint.y, 2) -
                                            Mathf.Pow(pointDistance*keyFrame.value, 2); //  求解中间数
            float tcoor1, tcoor2;       //  求解的 tcoor1, tcoor2 的值
            float rcoor1, rcoor2 = 0;       //  r.valuey求解的 tcoor1, tcoor2 对应的 x, y的值
            float fRadian;

            // Solves the quadratic for where the circle of radius pointDistance*value meets the
            // perpendicular. The discriminant is never negative when the slope is finite.
            fRadian = fMidNumber * fMidNumber - (4 * fDenominator) * fReduction;
            tcoor1 = (-fMidNumber + Mathf.Sqrt(fRadian)) / (2 * fDenominator);
            tcoor2 = (-fMidNumber - Mathf.Sqrt(fRadian)) / (2 * fDenominator);
            rcoor1 = iPeSlope * tcoor1 + ipPeConst;
            rcoor2 = iPeSlope * tcoor2 + ipPeConst;

            // The sign of the key value picks the side. The larger-x root is used for positive
            // values and the smaller for zero or negative ones.
            if (keyFrame.value > 0)
            {
                path[i] = new Vector3(tcoor1, rcoor1, 0);
            }
            else
            {
                path[i] = new Vector3(tcoor2, rcoor2, 0);
            }
        }
    }
}
