/*
 * Lazily keeps each integer with probability samplingRate; the generator is created and seeded
 * anew each time the result is enumerated.
 */
using HeuristicLab.Random;
using System.Collections;
using System.Collections.Generic;

namespace HeterogeneousShortTermPrognosis {
  public static class RandomEnumerable {
    public static IEnumerable<int> Sample(int seed, IEnumerable<int> xs, double samplingRate) {
      var rand = new FastRandom(seed);
      foreach(var x in xs) {
        // A rate of 0 or less keeps nothing, and 1 or more keeps every item.
        if(rand.NextDouble() < samplingRate)
          yield return x;
      }
    }
  }
}
