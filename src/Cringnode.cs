/*
 * Keeps heroes in a circular doubly linked ring that gives turn order, and mirrors the nodes in a
 * List for lookup by ID. Add appends a hero and stamps it with a sequential ID. NextNode walks the
 * ring from a cursor, removing nodes whose hero is missing or has Cur_lift at or below 0, and
 * returns null once the ring is empty. RemoveNode unlinks a node and renumbers every remaining
 * node and hero to its list index, so IDs stay 0..Count-1 after a removal. Oncleat drops all
 * nodes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections.Generic;

//--------------------------
/// <summary>
/// 记录单链表节点结点
/// 2013-01-09
/// </summary>

//--------------------------

public class Cringnode 
{

       private Node firstNode;//第一个结点
	   private Node lastNode;//最后一个结点
       /// <summary>
       /// Cursor for NextNode; null means the next call starts from firstNode.
       /// </summary>
       private Node nextNode;//访问每个结点
	   private Node finallyNode;//插入队尾结点
	   private int count;//当前结点个数,此字段可无
	   /// <summary>
	   /// Next ID to hand out; it increases on each Add.
	   /// </summary>
	   private int id;//设置ID编号
	   //--

	   private List<Node> Nodelist = new List<Node>();
	   public int Count
	   {
	   	   get{return count;}
		   set{count = value;}
	   }
	   //-------------
	   public  void Add(HolyHero hero)
	   {
	   	   // hero must be non-null, because Num_AtID is written through it.
	   	   count++;
		   Node node = new Node();
		   node.Hero = hero;
		   node.Hero.Num_AtID = id;
		   node.ID = id;
		   id++;
		   Add(node);
	   }
	   private void Add(Node node)
	   {
	   	    finallyNode = node;
			Nodelist.Add(node);
	   	    // The first node links to itself in both directions, so a one-node ring is its own
	   	    // neighbour.
	   	    if(firstNode == null)
	   	    {
	   		     firstNode = node;
				 lastNode = firstNode;
				 lastNode.NextNode = firstNode;
				 lastNode.PreNode = firstNode;
				 firstNode.NextNode = lastNode;
				 firstNode.PreNode = lastNode;
	   	    }else
	   	    {
				// The new node is placed between lastNode and firstNode, which keeps the circle
				// closed.
				lastNode.NextNode = node;
		   		node.PreNode = lastNode;
		   		node.NextNode = firstNode;
		   		firstNode.PreNode = node;
		   		lastNode = node;
	   	    }
	   }
	   public Node FirstNode()
	   {
	   	     return firstNode;
	   }
	   public Node FindCurnode(int id)
	   {
	   	    // Linear scan of the list. An unknown id returns the first node, and an empty list
	   	    // throws.
	   	    for(int i = 0;i<Nodelist.Count;i++)
	   	    {
	   	    	if(Nodelist[i].ID == id)
	   	    	{
                  return Nodelist[i];
                }
	   	    }
            
                return Nodelist[0];
	   }
       /// <summary>
       /// Puts the cursor on the node after net, so NextNode resumes past it.
       /// </summary>
       public void CURNode(Node net)
	   {
	   	    nextNode = net.NextNode;
	   }
	   /// <summary>
	   /// Puts the cursor on net itself, so NextNode returns net if it is still alive.
	   /// </summary>
	   public void SetNextNode(Node net)
	   {
			nextNode = net;
	   }
	   /// <summary>
	   /// Example: for ring A,B,C with a null cursor, the call returns A and leaves the cursor on
	   /// B; if B is dead, the next call removes B and returns C.
	   /// </summary>
	   public Node NextNode()
	   {
	   	    Node node = new Node();
	   	    if(nextNode == null)
	   	    {
	   		    node = firstNode;
		    	nextNode = firstNode.NextNode; 
	   	    }else
	   	    {
                node = nextNode;
                nextNode = node.NextNode; 
	   	    }
            while (node.Hero == null || node.Hero.Cur_lift <= 0)
            {
                RemoveNode(node);
                if (firstNode == null)
                {
                    return null;
                }
                node = new Node();
                node = nextNode;
                nextNode = node.NextNode;
            }

            return node;
	   }
	   public void RemoveNode(Node node)//目标
	   {
		      if(node == firstNode)
		      {
		      	firstNode = node.NextNode;
		      }
		      if(node == lastNode)
		      {
		      	lastNode = node.PreNode;
		      }
		      // A node that is its own neighbour is the last one, so every pointer is cleared and
		      // NextNode reports an empty ring.
		      if(node.NextNode == node)
		      {
		      	firstNode = null;
		      	lastNode = null;
		      	nextNode = null;
		      }
		      count--;
              Node tempPre = node.PreNode;//目标节点的前一个节点
              Node tempNext = node.NextNode;//目标节点的后一个节点
              tempPre.NextNode = tempNext;
              tempNext.PreNode = tempPre;

              Nodelist.Remove(node);
              int length = Nodelist.Count;
              for (int i = 0; i < length; i++)
              {
                  if (Nodelist[i] != null)
                  {
                      // IDs become list positions, so an ID saved before a removal may now point
                      // at a different node.
                      Nodelist[i].Hero.Num_AtID = i;
                      Nodelist[i].ID = i;
                  }
              }
	   }
	   /// <summary>
	   /// Scans from firstNode for phero for at most count steps. When phero's follower is dead,
	   /// that follower is removed and the check repeats on the new follower. Returns null if phero
	   /// is not found.
	   /// </summary>
	   public HolyHero FindNext(HolyHero phero)
	   {
           Node a_node = firstNode;
           HolyHero c_hero = null;
           int i = 0;
           while (c_hero == null && i < count)
           {
               if (a_node.Hero == phero)
               {
                   if (a_node.NextNode.Hero.Cur_lift > 0)
                   {
                       c_hero = a_node.NextNode.Hero;
                   }
                   else
                   {
                       RemoveNode(a_node.NextNode);
                       i += 1;
                   }
                  
               }
               else
               {
                   a_node = a_node.NextNode;
                   i += 1;
               }
            
           }
           return c_hero;
	   }
	   public void Oncleat()
	   {
	   	   firstNode = null;
       lastNode = null;
       nextNode = null;
       finallyNode = null;
       Nodelist.Clear();
       count = 0;
	       
	   }

	   /// <summary>
	   /// Ring node. PreNode and NextNode are kept consistent by Add and RemoveNode, not by the
	   /// node itself.
	   /// </summary>
	   public class Node
	   {
	   	public Node PreNode {get{return preNode;}set{preNode = value;}}//前一个结点
		public Node NextNode{get{return nextNode;}set{nextNode = value;}}//后一个结点
		public int ID {get{return id;}set{id = value;}}
		public HolyHero Hero {get{return hero;}set{hero = value;}}
		//--
		private Node preNode;
		private Node nextNode;
		private int id;
		private HolyHero hero;
	   }
    
    }
