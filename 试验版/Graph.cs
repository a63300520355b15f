/*
 * Keeps an undirected graph of dian points as adjacency lists and returns the points reachable
 * from a start point in breadth-first order. AddVertex and AddEdge create entries on demand, and
 * the remove methods clear both sides of an edge. BFS reads the same adjList, so every point it
 * reaches must already be a key there.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace 试验版
{
    public class Graph
    {
        /// <summary>
        /// Each undirected edge appears in both endpoints' lists. Duplicates are kept, so adding
        /// A–B twice lists B twice under A.
        /// </summary>
        public Dictionary<dian, List<dian>> adjList;
        public Graph()
        {
            adjList = new Dictionary<dian, List<dian>>();
        }
        public void AddVertex(dian vertex)
        {
            if (!adjList.ContainsKey(vertex))
            {
                adjList[vertex] = new List<dian>();
            }
        }
        /// <summary>
        /// Deletes the vertex's own entry, then removes one occurrence of it from every remaining
        /// list. Iterating Keys is allowed here because only the lists change, not the dictionary.
        /// </summary>
        public void RemoveVertex(dian vertex)
        {
            if (adjList.ContainsKey(vertex))
            {
                adjList.Remove(vertex);
            }
            foreach (var currentVertex in adjList.Keys)
            {
                adjList[currentVertex].Remove(vertex);
            }
        }
        public void AddEdge(dian vertex1, dian vertex2)
        {
            if (!adjList.ContainsKey(vertex1))
                AddVertex(vertex1);
            if (!adjList.ContainsKey(vertex2))
                AddVertex(vertex2);
            // 添加双向边
            adjList[vertex1].Add(vertex2);
            // A self-edge, where vertex1 equals vertex2, adds the vertex to its own list twice.
            adjList[vertex2].Add(vertex1);
        }
        public void RemoveEdge(dian vertex1, dian vertex2)
        {
            if (adjList.ContainsKey(vertex1) && adjList.ContainsKey(vertex2))
            {
                adjList[vertex1].Remove(vertex2);
                adjList[vertex2].Remove(vertex1);
            }
        }
        public List<dian> BFS(dian start)
        {
            // Only a start whose fatherelement has sbname "el" is searched, and any other start
            // gives an empty list. A start that is not a key of adjList throws when its neighbours
            // are looked up.
            if (start.fatherelement.sbname!="el")
            {
                return new List<dian>();
            }
            else
            {
                var visited = new HashSet<dian>();
                var queue = new Queue<dian>();
                var result = new List<dian>();

                // Marking points as visited when they are enqueued, not when they are dequeued,
                // keeps each point to one entry in result even when several neighbours share it.
                visited.Add(start);
                queue.Enqueue(start);
                result.Add(start);
                while (queue.Count > 0)
                {

                    var vertex = queue.Dequeue();
                    foreach (var neighbor in adjList[vertex])
                    {
                        if (!visited.Contains(neighbor))
                        {
                            visited.Add(neighbor);
                            queue.Enqueue(neighbor);
                            result.Add(neighbor);
                        }
                    }
                }
                return result;
            }
        }
        public void PrintGraph()
        {
            foreach (var vertex in adjList)
            {
                Console.Write(vertex.Key + " -> ");

                foreach (var neighbor in vertex.Value)
                    Console.Write(neighbor + " ");
                Console.WriteLine();
            }
        }
    }
}
