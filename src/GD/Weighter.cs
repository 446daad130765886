using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GD
{
    public interface IWeighted
    {
        float Weight { get; }
    }

    public static class Weighter
    {
        /// <summary>
        /// A random item, each as likely as its weight; an item of weight 0 is never picked.
        /// </summary>
        public static T PickOne<T>(List<T> items) where T : IWeighted
        {
            float[] weights = items.Select(item => item.Weight).ToArray();
            float roll = Random.Range(0f, weights.Sum());

            T picked = default(T);
            for (int i = 0; i < items.Count; i++)
            {
                if (weights[i] <= 0)
                {
                    continue;
                }

                picked = items[i];
                if (roll < weights[i])
                {
                    break;
                }
                roll -= weights[i];
            }
            return picked;
        }
    }
}
