/*
 * Throttles calls per string key: under one shared lock, a map keeps each key's last granted UTC
 * time, and a key passes when it is new or when that grant is older than the duration.
 */
using System;
using System.Collections.Generic;

namespace dalnefen.Toolkit14;

public static class RateLimitor
{
    static object _locker = new object();
    static Dictionary<string, DateTime> _control = new();

    /// <summary>
    /// 检查是否允许访问成功访问一次特定的api
    /// 用在类似 “搜索”，"滚动到最后要求更多"，"真正去执行的函数入口" 之类的场景
    /// </summary>
    public static bool CanEnter(string key, TimeSpan duration)
    {
        lock (_locker)
        {
            if (!_control.ContainsKey(key))
            {
                _control[key] = DateTime.UtcNow;
                return true;
            }
            else if (_control.ContainsKey(key))
            {
                var t = _control[key];
                // The comparison is strict, so with a one-second duration a call exactly one
                // second later is refused.
                if ((DateTime.UtcNow - t).Ticks > duration.Ticks)
                {
                    _control[key] = DateTime.UtcNow;
                    return true;
                }
            }
            return false;
        }
    }
}
