using System;
using System.Collections.Generic;

/*
 * Description: Klasse zur Suche eines kürzesten s-t-Weges im Residualnetzwerk
 */

public class ShortestPath
{
	public enum Algorithm
	{
		Moore_BFS = 0,

		Tarjan_DFS = 1,

		Dijkstra = 2,

		Dijkstra_PQ = 3,

		BellmanFord = 4,

		BellmanFord_HS = 5
	}

	// Zeiger auf das gegebene Netzwerk
	private Network G;

	// Zeiger auf das Residualnetzwerk
	private ResidualNetwork G_x;

	// Array mit den Bögen des kürzesten Weges im gegebenen Netzwerk
	private Network.Arc[] p;

	// Array mit den Bögen des kürzesten Weges im Residualnetzwerk
	private ResidualNetwork.ResidualArc[] p_x;

	// Länge des kürzesten Weges
	private int len;

	// Engpasskapazität im kürzsesten Weg
	private int min;

	public Network Graph { get { return G; } }

	public ResidualNetwork ResidualGraph { get { return G_x; } }

	public Network.Arc[] PathArcs { get { return p; } }

	public ResidualNetwork.ResidualArc[] ResidualPathArcs { get { return p_x; } }

	public int PathLength { get { return len; } }

	public int Bottleneck { get { return min; } }

	// Konstruktoren
	public ShortestPath(Network G) { this.G = G; }

	public ShortestPath(Network G, ResidualNetwork G_x) { this.G = G; this.G_x = G_x; }

	// Breitensuche mit Rückgabe, ob ein s-t-Weg gefunden wurde
	// Das gefundene Label wird im Netzwerk gespeichert
	private bool Moore_BFS(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd)
	{
		// Existiert die Senke überhaupt?
		if (!G.Vertices[0].src || !G.Vertices[G._cardV - 1].sink)
			return false;

		// Labels and removal flags are cleared first, because the searches test dist ==
		// int.MaxValue to mean "not yet reached".
		G.ResetVertices();

		// Setze die Distanzmarke des Startknotens auf "0"
		G.Vertices[0].Label.dist = 0;

		// Initialisiere die Warteschlange
		Queue<Network.Vertex> Q = new Queue<Network.Vertex>();

		// Stelle den Start in s die Warteschlange
		Q.Enqueue(G.Vertices[0]);

		// Testvariable für inzidente Bögen
		int t_arc_u = 0;

		// Testvariable für minimale Distanzmarken
		int t_dist = int.MaxValue;

		// Bearbeite die Warteschlange solange sie nicht leer ist
		while (Q.Count > 0)
		{
			// Nehme das erste Element aus der Warteschlange
			Network.Vertex v = Q.Dequeue();

			// Der aktuell gewählte Knoten ist die Senke
			if (v.sink)
				return true;

			// Untersuche alle nächsten Knoten
			foreach (Network.Arc a in v.a_out)
			{
				// Schaue nach, ob der Bogen noch Restkapazität besitzt
				t_arc_u = G.GetFlow(xVar, xRndVar, xInd, a);

				// Der Bogen besitzt noch Restkapazität
				if (t_arc_u > 0)
				{
					// Knoten, der inzident zum betrachteten Bogen ist
					Network.Vertex w = G.Vertices[a.HeadNode];

					// Berechne die Distanzmarke für den gerade betrachteten Knoten
					t_dist = v.Label.dist;

					// int.MaxValue is the unreached marker, so it is never incremented; adding one
					// would overflow to a negative distance.
					if (v.Label.dist != int.MaxValue)
						t_dist++;

					// Trage die Markierung mit den zugehörigen Informationen ein, falls der Knoten noch nicht gefunden wurde
					// und füge ihn in der Warteschlange ein
					if (w.Label.dist == int.MaxValue)
					{
						// w and G.Vertices[w.Index] are both written, so the label ends up in the
						// network's array whichever of the two references is used later.
						w.Label.pred = G.Vertices[w.Index].Label.pred = v.Index;

						w.Label.dist = G.Vertices[w.Index].Label.dist = t_dist;

						Q.Enqueue(w);
					}
				}
			}
		}

		// Reached only if the queue empties without dequeuing a sink; the sink's label decides the
		// result.
		return !(G.Vertices[G._cardV - 1].Label.dist == int.MaxValue);
	}

	// Breitensuche mit Rückgabe, ob ein s-t-Weg gefunden wurde
	// Das gefundene Label wird im Netzwerk gespeichert
	private bool Moore_BFS()
	{
		// Existiert die Senke überhaupt?
		if (!G.Vertices[0].src || !G.Vertices[G._cardV - 1].sink)
			return false;

		// Setze die Distanzmarke des Startknotens auf "0"
		G.Vertices[0].Label.dist = 0;

		// Initialisiere die Warteschlange
		Queue<Network.Vertex> Q = new Queue<Network.Vertex>();

		// Stelle den Start in s die Warteschlange
		Q.Enqueue(G.Vertices[0]);

		// Testvariable für inzidente Bögen
		int t_arc_u = 0;

		// Testvariable für minimale Distanzmarken
		int t_dist = int.MaxValue;

		// Bearbeite die Warteschlange solange sie nicht leer ist
		while (Q.Count > 0)
		{
			// Nehme das erste Element aus der Warteschlange
			Network.Vertex v = Q.Dequeue();

			// Der aktuell gewählte Knoten ist die Senke
			if (v.sink)
				return true;

			// Untersuche alle nächsten Knoten
			foreach (ResidualNetwork.ResidualArc a in v.a_x_out)
			{
				// Schaue nach, ob der Bogen noch Restkapazität besitzt
				t_arc_u = a.u;

				// Der Bogen besitzt noch Restkapazität
				if (t_arc_u > 0)
				{
					// Knoten, der inzident zum betrachteten Bogen ist
					Network.Vertex w = G.Vertices[a.j];

					// Berechne die Distanzmarke für den gerade betrachteten Knoten
					t_dist = v.Label.dist;

					if (v.Label.dist != int.MaxValue)
						t_dist++;

					// Trage die Markierung mit den zugehörigen Informationen ein, falls der Knoten noch nicht gefunden wurde
					// und füge ihn in der Warteschlange ein
					if (w.Label.dist == int.MaxValue)
					{
						// Storing back lets SetShortestPath pick the matching residual arc when
						// forward and backward arcs join the same pair.
						w.Label.back = G.Vertices[w.Index].Label.back = a.back;

						w.Label.pred = G.Vertices[w.Index].Label.pred = v.Index;

						w.Label.dist = G.Vertices[w.Index].Label.dist = t_dist;

						Q.Enqueue(w);
					}
				}
			}
		}

		return !(G.Vertices[G._cardV - 1].Label.dist == int.MaxValue);
	}

	// Tiefensuche mit Rückgabe, ob ein s-t-Weg gefunden wurde
	// Das gefundene Label wird im Netzwerk gespeichert
	private bool Tarjan_DFS(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd)
	{
		// Existiert die Senke überhaupt?
		if (!G.Vertices[0].src || !G.Vertices[G._cardV - 1].sink)
			return false;

		G.ResetVertices();

		// Setze die Distanzmarke des Startknotens auf "0"
		G.Vertices[0].Label.dist = 0;

		// Initialisiere den Stack
		Stack<Network.Vertex> S = new Stack<Network.Vertex>();

		// Stelle den Start in s den Stack
		S.Push(G.Vertices[0]);

		// Testvariable für inzidente Bögen
		int t_arc_u = 0;

		// Testvariable für minimale Distanzmarken
		int t_dist = int.MaxValue;

		// Ist durch alle ausgehenden Pfade durchgelaufen?
		bool stackPop = true;

		// Durchlaufe den Stack solange er nicht leer ist
		while (S.Count > 0)
		{
			// Betrachte den Knoten auf dem Stackende (ohne ihn vom Stack zu löschen)
			Network.Vertex v = S.Peek();

			// Der aktuell gewählte Knoten ist die Senke
			if (v.sink)
				return true;

			// Knoten, der inzident zum betrachteten Bogen ist
			Network.Vertex w;

			// Untersuche alle nächsten Knoten
			foreach (Network.Arc a in v.a_out)
			{
				// Schaue nach, ob der Bogen im Residualnetzwerk Restkapazität besitzt
				// Bogen-Index: a.TailNode -> a.HeadNode
				t_arc_u = G.GetFlow(xVar, xRndVar, xInd, a);

				// Only arcs with positive residual value extend the search; zero or negative
				// values are treated as saturated.
				if (t_arc_u > 0)
				{
					// Knoten, der inzident zum betrachteten Bogen ist
					w = G.Vertices[a.HeadNode];

					// Berechne die Distanzmarke für den gerade betrachteten Knoten
					t_dist = v.Label.dist;

					if (v.Label.dist != int.MaxValue)
						t_dist++;

					// Trage die Markierung mit den zugehörigen Informationen ein, falls der Knoten noch nicht gefunden wurde
					// und stelle ihn auf den Stack in S ein
					if (w.Label.dist == int.MaxValue && !w.rem)
					{
						w.Label.pred = G.Vertices[w.Index].Label.pred = v.Index;

						w.Label.dist = G.Vertices[w.Index].Label.dist = t_dist;

						S.Push(w);

						// Clearing the flag keeps v on the stack, so the next pass continues from
						// the newly pushed w.
						stackPop = false;

						// Stops after the first usable arc; the rest of v's arcs are scanned again
						// when the search backtracks to v.
						break;
					}
				}
			}

			// Mache den Vorgängerknoten zum neuen Startknoten
			if (stackPop)
			{
				// No unvisited successor remained, so v is a dead end and is removed from the
				// stack.
				v = S.Pop();

				// Konsolidiere die Distanzmarke auf dem Stack (für Notation siehe Moore-BFS)
				v.Label.dist = G.Vertices[v.Index].Label.dist = int.MaxValue;

				// Notiere, dass der Pfad durchlaufen wurde
				v.rem = G.Vertices[v.Index].rem = true;
			}

			// Reset for the next vertex taken from the stack.
			stackPop = true;
		}

		return !(G.Vertices[G._cardV - 1].Label.dist == int.MaxValue);
	}

	// Tiefensuche mit Rückgabe, ob ein s-t-Weg gefunden wurde
	// Das gefundene Label wird im Netzwerk gespeichert
	private bool Tarjan_DFS()
	{
		// Existiert die Senke überhaupt?
		if (!G.Vertices[0].src || !G.Vertices[G._cardV - 1].sink)
			return false;

		// Setze die Distanzmarke des Startknotens auf "0"
		G.Vertices[0].Label.dist = 0;

		// Initialisiere den Stack
		Stack<Network.Vertex> S = new Stack<Network.Vertex>();

		// Stelle den Start in s den Stack
		S.Push(G.Vertices[0]);

		// Testvariable für inzidente Bögen
		int t_arc_u = 0;

		// Testvariable für minimale Distanzmarken
		int t_dist = int.MaxValue;

		// Ist durch alle ausgehenden Pfade durchgelaufen?
		bool stackPop = true;

		// Durchlaufe den Stack solange er nicht leer ist
		while (S.Count > 0)
		{
			// Betrachte den Knoten auf dem Stackende (ohne ihn vom Stack zu löschen)
			Network.Vertex v = S.Peek();

			// Der aktuell gewählte Knoten ist die Senke
			if (v.sink)
				return true;

			// Knoten, der inzident zum betrachteten Bogen ist
			Network.Vertex w;

			// Untersuche alle nächsten Knoten
			foreach (ResidualNetwork.ResidualArc a in v.a_x_out)
			{
				// Schaue nach, ob der Bogen noch Restkapazität besitzt
				t_arc_u = a.u;

				// Der Bogen besitzt noch Restkapazität
				if (t_arc_u > 0)
				{
					// Knoten, der inzident zum betrachteten Bogen ist
					w = G.Vertices[a.j];

					// Berechne die Distanzmarke für den gerade betrachteten Knoten
					t_dist = v.Label.dist;

					if (v.Label.dist != int.MaxValue)
						t_dist++;

					// Trage die Markierung mit den zugehörigen Informationen ein, falls der Knoten noch nicht gefunden wurde
					// und stelle ihn auf den Stack in S ein
					if (w.Label.dist == int.MaxValue && !w.rem)
					{
						w.Label.back = G.Vertices[w.Index].Label.back = a.back;

						w.Label.pred = G.Vertices[w.Index].Label.pred = v.Index;

						w.Label.dist = G.Vertices[w.Index].Label.dist = t_dist;

						S.Push(w);

						stackPop = false;

						break;
					}
				}
			}

			// Mache den Vorgängerknoten zum neuen Startknoten
			if (stackPop)
			{
				// Lösche den aktuell gewählten Knoten in der obersten Adjazenzliste
				v = S.Pop();

				// Konsolidiere die Distanzmarke auf dem Stack (für Notation siehe Moore-BFS)
				v.Label.dist = G.Vertices[v.Index].Label.dist = int.MaxValue;

				// Notiere, dass der Pfad durchlaufen wurde
				v.rem = G.Vertices[v.Index].rem = true;
			}

			stackPop = true;
		}

		return !(G.Vertices[G._cardV - 1].Label.dist == int.MaxValue);
	}

	// Berechnet den kürzesten Weg mit dem Dijkstra-Algorithmus
	private bool Dijkstra(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd)
	{
		if (!G.Vertices[0].src || !G.Vertices[G._cardV - 1].sink)
			return false;

		G.ResetVertices();

		// Setze die Distanzmarke des Startknotens auf "0"
		G.Vertices[0].Label.dist = 0;

		// Index des aktuell gewählten Knotens
		int currVertex = 0;

		// Testvariable für inzidente Bögen
		int t_arc_u = 0;

		// Testvariable für minimale Distanzmarken
		int t_dist = int.MaxValue;

		// Laufe solange durch, bis alle Knoten entfernt wurden
		while (G.FindVertexIndexNotRemovedWithDistanceMinimal(out currVertex))
		{
			// Markiere diesen Knoten als entfernt
			G.Vertices[currVertex].rem = true;

			// Wähle den aktuell gewählten Knoten
			Network.Vertex v = G.Vertices[currVertex];

			foreach (Network.Arc a in v.a_out)
			{
				// Schaue nach, ob der Bogen noch Restkapazität besitzt
				t_arc_u = G.GetFlow(xVar, xRndVar, xInd, a);

				// Der Bogen besitzt noch Restkapazität
				if (t_arc_u > 0)
				{
					// Knoten, der inzident zum betrachteten Bogen ist
					Network.Vertex w = G.Vertices[a.HeadNode];

					// Berechne die Distanzmarke für den gerade betrachteten Knoten
					t_dist = v.Label.dist;

					// In this variant an arc's length is its GetFlow value, so the search
					// minimises the summed residual values, e.g. 0 -> 1 with 4 then 1 -> 2 with 3
					// gives dist 7 at vertex 2.
					if (v.Label.dist != int.MaxValue)
						t_dist += t_arc_u;

					// Trage die Markierung mit den zugehörigen Informationen ein, falls der Knoten noch nicht gefunden wurde
					// oder aber, wenn der absolute Weg zu diesem Knoten ersetzt werden kann
					if (w.Label.dist == int.MaxValue || t_dist < w.Label.dist)
					{
						w.Label.pred = G.Vertices[w.Index].Label.pred = v.Index;

						w.Label.dist = G.Vertices[w.Index].Label.dist = t_dist;
					}
				}
			}
		}

		return !(G.Vertices[G._cardV - 1].Label.dist == int.MaxValue);
	}

	// Berechnet den kürzesten Weg im Residualnetzwerk mit dem Dijkstra-Algorithmus.
	// Ist s == null, sind die Bögen 0 => ∞, ansonsten bedeutet inf == s, dass der Weg mit minimalen Kosten gesucht wird.
	private bool Dijkstra(int? s)
	{
		if (!G.Vertices[0].src || !G.Vertices[G._cardV - 1].sink)
			return false;

		// Setze die Distanzmarke des Startknotens auf "0"
		G.Vertices[0].Label.dist = 0;

		// Index des aktuell gewählten Knotens
		int currVertex = 0;

		// Testvariable für inzidente Bögen
		int t_arc_u = 0;

		// Testvariable für die Kosten des Bögens
		int t_arc_c = 0;

		// Testvariable für minimale Distanzmarken
		int t_dist = int.MaxValue;

		// Laufe solange durch, bis alle Knoten entfernt wurden
		while (G.FindVertexIndexNotRemovedWithDistanceMinimal(out currVertex))
		{
			// Markiere diesen Knoten als entfernt
			G.Vertices[currVertex].rem = true;

			// Wähle den aktuell gewählten Knoten
			Network.Vertex v = G.Vertices[currVertex];

			foreach (ResidualNetwork.ResidualArc a in v.a_x_out)
			{
				// Schaue nach, ob der Bogen im Residualnetzwerk Restkapazität besitzt
				// Bogen-Index: v -> w
				t_arc_u = a.u;

				if (t_arc_u > 0)
				{
					// Kosten des Bogens in Abhängigkeit von inf(lag) zu s
					if (s != null)
						t_arc_c = a.GetCost((int)s);

					// Knoten, der inzident zum betrachteten Bogen ist
					Network.Vertex w = G.Vertices[a.j];

					// Berechne die Distanzmarke für den gerade betrachteten Knoten
					t_dist = v.Label.dist;

					if (v.Label.dist != int.MaxValue)
						t_dist += s != null ? t_arc_c : t_arc_u;

					// Trage die Markierung mit den zugehörigen Informationen ein, falls der Knoten noch nicht gefunden wurde
					// oder aber, wenn der absolute Weg zu diesem Knoten ersetzt werden kann
					if (w.Label.dist == int.MaxValue || t_dist < w.Label.dist)
					{
						w.Label.back = G.Vertices[w.Index].Label.back = a.back;

						w.Label.pred = G.Vertices[w.Index].Label.pred = v.Index;

						w.Label.dist = G.Vertices[w.Index].Label.dist = t_dist;
					}
				}
			}
		}

		return !(G.Vertices[G._cardV - 1].Label.dist == int.MaxValue);
	}

	// Berechnet den kürzesten Weg mit dem Dijkstra-Algorithmus, wobei die Warteschlange als Prioritätswarteschlange implementiert wird
	private bool Dijkstra_PQ(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd)
	{
		if (!G.Vertices[0].src || !G.Vertices[G._cardV - 1].sink)
			return false;

		G.ResetVertices();

		// Setze die Distanzmarke des Startknotens auf "0"
		G.Vertices[0].Label.dist = 0;

		// Initialisiere die Prioritätswarteschlange
		SortedSet<Network.Vertex> Q = new SortedSet<Network.Vertex>(new Network.Vertex.SortedSetComparer());

		// Stelle die Quelle hinter die Prioritätsknoten der Warteschlange
		Q.Add(G.Vertices[0]);

		// Testvariable für inzidente Bögen
		int t_arc_u = 0;

		// Testvariable für minimale Distanzmarken
		int t_dist = int.MaxValue;

		// Bearbeite die Warteschlange solange sie nicht leer ist
		while (Q.Count > 0)
		{
			// Wähle den Prioritätsknoten in der Warteschlange
			Network.Vertex v = Q.Min;
			// Removed before the labels change, because the sorted set orders by distance and a
			// changed key would leave the entry misplaced.
			Q.Remove(v);

			// Untersuche den Knoten v mit der höchsten Prioritätsstufe
			foreach (Network.Arc a in v.a_out)
			{
				// Schaue nach, ob der Bogen noch Restkapazität besitzt
				t_arc_u = G.GetFlow(xVar, xRndVar, xInd, a);

				// Der Bogen besitzt noch Restkapazität
				if (t_arc_u > 0)
					// Knoten, der inzident zu dem Bogen ist
				{
					Network.Vertex w = G.Vertices[a.HeadNode];

					// Berechne die Distanzmarke für den gerade betrachteten Knoten
					t_dist = v.Label.dist;

					if (v.Label.dist != int.MaxValue)
						t_dist += t_arc_u;

					// Trage die Markierung mit den zugehörigen Informationen ein, falls der Knoten noch nicht gefunden wurde
					// oder aber, wenn der absolute Weg zu diesem Knoten ersetzt werden kann
					if (w.Label.dist == int.MaxValue || t_dist < w.Label.dist)
					{
						// A vertex already in the set is taken out before its distance is lowered,
						// then added again so the sorted order stays correct.
						if (w.Label.dist != int.MaxValue)
							// lösche den Knoten aus der Warteschlange
							Q.Remove(w);

						// trage die neue Markierung ein
						w.Label.pred = G.Vertices[w.Index].Label.pred = v.Index;

						w.Label.dist = G.Vertices[w.Index].Label.dist = t_dist;

						// füge den Knoten wieder priorisierter in die Warteschlange ein
						Q.Add(w);
					}
				}
			}
		}

		return !(G.Vertices[G._cardV - 1].Label.dist == int.MaxValue);
	}

	// Berechnet den kürzesten Weg im Residualnetzwerk mit dem Dijkstra-Algorithmus, wobei die Warteschlange als Prioritätswarteschlange
	// implementiert wird.
	// Ist s == null, sind die Bögen 0 => ∞, ansonsten bedeutet inf == s, dass der Weg mit minimalen Kosten gesucht wird.
	private bool Dijkstra_PQ(int? s)
	{
		if (!G.Vertices[0].src || !G.Vertices[G._cardV - 1].sink)
			return false;

		// Setze die Distanzmarke des Startknotens auf "0"
		G.Vertices[0].Label.dist = 0;

		// Initialisiere die Prioritätswarteschlange
		SortedSet<Network.Vertex> Q = new SortedSet<Network.Vertex>(new Network.Vertex.SortedSetComparer());

		// Stelle die Quelle hinter die Prioritätsknoten der Warteschlange
		Q.Add(G.Vertices[0]);

		// Testvariable für inzidente Bögen
		int t_arc_u = 0;

		// Testvariable für die Kosten des Bögens
		int t_arc_c = 0;

		// Testvariable für minimale Distanzmarken
		int t_dist = int.MaxValue;

		// Bearbeite die Warteschlange solange sie nicht leer ist
		while (Q.Count > 0)
		{
			// Wähle den Prioritätsknoten in der Warteschlange
			Network.Vertex v = Q.Min;
			Q.Remove(v);

			// Untersuche den Knoten v mit der höchsten Prioritätsstufe
			foreach (ResidualNetwork.ResidualArc a in v.a_x_out)
			{
				// Schaue nach, ob der Bogen im Residualnetzwerk Restkapazität besitzt
				// Bogen-Index: v -> w
				t_arc_u = a.u;

				// Der Bogen besitzt noch Restkapazität
				if (t_arc_u > 0)
				{
					// Kosten des Bogens in Abhängigkeit von inf(lag) zu s
					if (s != null)
						t_arc_c = a.GetCost((int)s);

					// Knoten, der inzident zu dem Bogen ist
					Network.Vertex w = G.Vertices[a.j];

					// Berechne die Distanzmarke für den gerade betrachteten Knoten
					t_dist = v.Label.dist;

					if (v.Label.dist != int.MaxValue)
						t_dist += s != null ? t_arc_c : t_arc_u;

					// Trage die Markierung mit den zugehörigen Informationen ein, falls der Knoten noch nicht gefunden wurde
					// oder aber, wenn der absolute Weg zu diesem Knoten ersetzt werden kann
					if (w.Label.dist == int.MaxValue || t_dist < w.Label.dist)
					{
						if (w.Label.dist != int.MaxValue)
							// lösche den Knoten aus der Warteschlange
							Q.Remove(w);

						// trage die neue Markierung ein
						w.Label.back = G.Vertices[w.Index].Label.back = a.back;

						w.Label.pred = G.Vertices[w.Index].Label.pred = v.Index;

						w.Label.dist = G.Vertices[w.Index].Label.dist = t_dist;

						// füge den Knoten wieder priorisierter in die Warteschlange ein
						Q.Add(w);
					}
				}
			}
		}

		return !(G.Vertices[G._cardV - 1].Label.dist == int.MaxValue);
	}

	// Bellman-Ford Algorithmus
	private bool BellmanFord(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd)
	{
		if (!G.Vertices[0].src || !G.Vertices[G._cardV - 1].sink)
			return false;

		G.ResetVertices();

		// Setze die Distanzmarke des Startknotens auf "0"
		G.Vertices[0].Label.dist = 0;

		// Ist die Distanz zu einem Knoten in |V| - 1 Iterationen nicht konsolidiert?
		int currVertex = 0;

		// Testvariable für inzidente Bögen
		int t_arc_u = 0;

		// Testvariable für minimale Distanzmarken
		int t_dist = int.MaxValue;

		// Each round relaxes all arcs against the distances frozen in temp at its start, so a
		// round's updates do not feed into each other.
		while (G.FindVertexIndexWithDistanceNotTemporary(out currVertex))
		{
			// Wähle den aktuell gewählten Knoten
			Network.Vertex v, w;

			// Für Notation siehe Tarjan-Abschnitt
			for (int i = 0; i < G._cardV; i++)
				G.Vertices[i].Label.temp = G.Vertices[i].Label.dist;

			// Trage für alle aus v eingehenden Bögen die Distanz zu w ein, wenn die ermittelte Distanz geringer ist
			for (int k = 0; k < G._cardV; k++)
			{
				v = G.Vertices[k];

				foreach (Network.Arc a in v.InArcs)
				{
					// Testvariable für die Restkapazität des Bögens
					t_arc_u = G.GetFlow(xVar, xRndVar, xInd, a);

					// Schaue nach, ob der Bogen noch Restkapazität besitzt
					if (t_arc_u > 0)
					{
						// Vorgängerknoten, der inzident zum betrachteten Bogen ist
						w = G.Vertices[a.TailNode];
						// The tail's distance is read from temp, the start-of-round snapshot,
						// rather than from the live dist.
						t_dist = w.Label.temp;

						// Schaue, ob der Knoten vorher absolut ersetzt werden kann
						if (w.Label.temp != int.MaxValue)
							t_dist += t_arc_u;

						if (v.Label.dist == int.MaxValue || t_dist < v.Label.dist)
						{
							G.Vertices[v.Index].Label.pred = v.Label.pred = w.Index;

							G.Vertices[v.Index].Label.dist = v.Label.dist = t_dist;
						}
					}
				}

				// Schaue, ob die Distanzmarke konsolidiert wurde
				if (v.Label.dist == int.MaxValue || v.Label.temp < v.Label.dist)
				{
					G.Vertices[v.Index].Label.pred = v.Label.pred;

					G.Vertices[v.Index].Label.dist = v.Label.dist = v.Label.temp;
				}
			}
		}

		return !(G.Vertices[G._cardV - 1].Label.dist == int.MaxValue);
	}

	// Berechnet den kürzesten Weg im Residualnetzwerk mit dem Bellman-Ford-Algorithmus.
	// Ist s == null, sind die Bögen 0 => ∞, ansonsten bedeutet inf == s, dass der Weg mit minimalen Kosten gesucht wird.
	private bool BellmanFord(int? s)
	{
		if (!G.Vertices[0].src || !G.Vertices[G._cardV - 1].sink)
			return false;

		// Setze die Distanzmarke des Startknotens auf "0"
		G.Vertices[0].Label.dist = 0;

		// Ist die Distanz zu einem Knoten in |V| - 1 Iterationen nicht konsolidiert?
		int currVertex = 0;

		// Testvariable für inzidente Bögen
		int t_arc_u = 0;

		// Testvariable für die Kosten des Bögens
		int t_arc_c = 0;

		// Testvariable für minimale Distanzmarken
		int t_dist = int.MaxValue;

		// Laufe solange durch, bis die Distanz zum betrachteten Knoten konsolidiert ist
		while (G.FindVertexIndexWithDistanceNotTemporary(out currVertex))
		{
			// Wähle den aktuell gewählten Knoten
			Network.Vertex v, w;

			// Für Notation siehe Tarjan-Abschnitt
			for (int i = 0; i < G._cardV; i++)
				G.Vertices[i].Label.temp = G.Vertices[i].Label.dist;

			// Trage für alle aus v eingehenden Bögen die Distanz zu w ein, wenn die ermittelte Distanz geringer ist
			for (int k = 0; k < G._cardV; k++)
			{
				v = G.Vertices[k];

				foreach (ResidualNetwork.ResidualArc a in v.ResidualInArcs)
				{
					// Testvariable für die Restkapazität des Bögens
					t_arc_u = a.u;

					// Schaue nach, ob der Bogen noch Restkapazität besitzt
					if (t_arc_u > 0)
					{
						// Kosten des Bogens in Abhängigkeit von inf(lag) zu s
						if (s != null)
							t_arc_c = a.GetCost((int)s);

						// Vorgängerknoten, der inzident zum betrachteten Bogen ist
						w = G.Vertices[a.i];
						t_dist = w.Label.temp;

						// Schaue, ob der Knoten vorher absolut ersetzt werden kann
						if (w.Label.temp != int.MaxValue)
							t_dist += s != null ? t_arc_c : t_arc_u;

						if (v.Label.dist == int.MaxValue || t_dist < v.Label.dist)
						{
							G.Vertices[v.Index].Label.back = v.Label.back = a.back;

							G.Vertices[v.Index].Label.pred = v.Label.pred = w.Index;

							G.Vertices[v.Index].Label.dist = v.Label.dist = t_dist;
						}
					}
				}

				// Schaue, ob die Distanzmarke konsolidiert wurde
				if (v.Label.dist == int.MaxValue || v.Label.temp < v.Label.dist)
				{
					G.Vertices[v.Index].Label.back = v.Label.back;

					G.Vertices[v.Index].Label.pred = v.Label.pred;

					G.Vertices[v.Index].Label.dist = v.Label.dist = v.Label.temp;
				}
			}
		}

		return !(G.Vertices[G._cardV - 1].Label.dist == int.MaxValue);
	}

	// Bellman-Ford Algorithmus mit Verwendung einer Queue
	private bool BellmanFord_HS(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd)
	{
		if (!G.Vertices[0].src || !G.Vertices[G._cardV - 1].sink)
			return false;

		G.ResetVertices();

		// Setze die Distanzmarke des Startknotens auf "0"
		G.Vertices[0].Label.dist = 0;

		// Initialisiere die Warteschlange
		HashSet<Network.Vertex> Q = new HashSet<Network.Vertex>(new Network.Vertex.HashSetEqualityComparer());

		// Stelle den Start in s in die Warteschlange
		Q.Add(G.Vertices[0]);

		// Testvariable für inzidente Bögen
		int t_arc_u = 0;

		// Testvariable für minimale Distanzmarken
		int t_dist = int.MaxValue;

		// Ist die Distanz zu einem Knoten in |V| - 1 Iterationen nicht konsolidiert?
		while (Q.Count > 0)
		{
			// Für Notation siehe Tarjan-Abschnitt
			foreach (Network.Vertex vertex in Q)
				vertex.Label.temp = vertex.Label.dist;

			// Warteschlange leeren und Knoten im Grafen implementieren
			Q.Clear();

			// Wähle den aktuell gewählten Knoten
			Network.Vertex v, w;

			for (int i = 0; i < G._cardV; i++)
			{
				// Wähle den aktuell gewählten Knoten
				v = G.Vertices[i];

				// Siehe Notation zu Bellman-Ford Algorithmus
				foreach (Network.Arc a in v.InArcs)
				{
					// Testvariable für die Restkapazität des Bögens
					t_arc_u = G.GetFlow(xVar, xRndVar, xInd, a);

					if (t_arc_u > 0)
					{
						// Vorgängerknoten, der inzident zum betrachteten Bogen ist
						w = G.Vertices[a.TailNode];
						t_dist = w.Label.temp;

						// Schaue, ob der Knoten vorher absolut ersetzt werden kann
						if (w.Label.temp != int.MaxValue)
							t_dist += t_arc_u;

						if (v.Label.dist == int.MaxValue || t_dist < v.Label.dist)
						{
							G.Vertices[v.Index].Label.pred = v.Label.pred = w.Index;

							G.Vertices[v.Index].Label.dist = v.Label.dist = t_dist;

							// A vertex is kept in the set only while its distance differs from the
							// snapshot in temp.
							if (v.Label.dist != v.Label.temp)
								Q.Add(v);
							else
								Q.Remove(v);
						}
					}
				}

				if (v.Label.dist == int.MaxValue || v.Label.temp < v.Label.dist)
				{
					G.Vertices[v.Index].Label.pred = v.Label.pred;

					G.Vertices[v.Index].Label.dist = v.Label.dist = v.Label.temp;

					Q.Remove(v);
				}
			}
		}

		return !(G.Vertices[G._cardV - 1].Label.dist == int.MaxValue);
	}

	// Bellman-Ford Algorithmus mit Verwendung einer Queue.
	// Ist s == null, sind die Bögen 0 => ∞, ansonsten bedeutet inf == s, dass der Weg mit minimalen Kosten gesucht wird.
	private bool BellmanFord_HS(int? s)
	{
		if (!G.Vertices[0].src || !G.Vertices[G._cardV - 1].sink)
			return false;

		// Setze die Distanzmarke des Startknotens auf "0"
		G.Vertices[0].Label.dist = 0;

		// Initialisiere die Warteschlange
		HashSet<Network.Vertex> Q = new HashSet<Network.Vertex>(new Network.Vertex.HashSetEqualityComparer());

		// Stelle den Start in s in die Warteschlange
		Q.Add(G.Vertices[0]);

		// Testvariable für inzidente Bögen
		int t_arc_u = 0;

		// Testvariable für die Kosten des Bögens
		int t_arc_c = 0;

		// Testvariable für minimale Distanzmarken
		int t_dist = int.MaxValue;

		// Ist die Distanz zu einem Knoten in |V| - 1 Iterationen nicht konsolidiert?
		while (Q.Count > 0)
		{
			// Wähle den aktuell gewählten Knoten
			Network.Vertex v, w;

			// Für Notation siehe Tarjan-Abschnitt
			foreach (Network.Vertex vertex in Q)
				vertex.Label.temp = vertex.Label.dist;

			// Warteschlange leeren und Knoten im Grafen implementieren
			Q.Clear();

			for (int i = 0; i < G._cardV; i++)
			{
				// Wähle den aktuell gewählten Knoten
				v = G.Vertices[i];

				// Siehe Notation zu Bellman-Ford Algorithmus
				foreach (ResidualNetwork.ResidualArc a in v.ResidualInArcs)
				{
					// Schaue nach, ob der Bogen noch Restkapazität besitzt
					// Bogen-Index: w -> v
					t_arc_u = a.u;

					if (t_arc_u > 0)
					{
						// Kosten des Bogens in Abhängigkeit von inf(lag) zu s
						if (s != null)
							t_arc_c = a.GetCost((int)s);

						// Vorgängerknoten, der inzident zum betrachteten Bogen ist
						w = G.Vertices[a.i];
						t_dist = w.Label.temp;

						// Schaue, ob der Knoten vorher absolut ersetzt werden kann
						if (w.Label.temp != int.MaxValue)
							t_dist += s != null ? t_arc_c : t_arc_u;

						if (v.Label.dist == int.MaxValue || t_dist < v.Label.dist)
						{
							G.Vertices[v.Index].Label.back = v.Label.back = a.back;

							G.Vertices[v.Index].Label.pred = v.Label.pred = w.Index;

							G.Vertices[v.Index].Label.dist = v.Label.dist = t_dist;

							if (v.Label.dist != v.Label.temp)
								Q.Add(v);
							else
								Q.Remove(v);
						}
					}
				}

				// Schaue, ob die Distanzmarke konsolidiert wurde
				if (v.Label.dist == int.MaxValue || v.Label.temp < v.Label.dist)
				{
					G.Vertices[v.Index].Label.back = v.Label.back;

					G.Vertices[v.Index].Label.pred = v.Label.pred;

					G.Vertices[v.Index].Label.dist = v.Label.dist = v.Label.temp;

					Q.Remove(v);
				}
			}
		}

		return !(G.Vertices[G._cardV - 1].Label.dist == int.MaxValue);
	}

	// Trägt einen s-t-Weg im Residualnetzwerk ein
	// Die Reihenfolge der Bögen entspricht der eines s-t-Weges
	private bool SetShortestPath(Network.FlowVariant xVar, Network.FlowRoundingVariant xRndVar, Network.FlowIndex xInd)
	{
		// Laufindex für Bögen
		int currArc = 0;

		// Testvariable für die Restkapazität des Bögens
		int t_arc_u = 0;

		// Aktuell betrachteter Knoten
		Network.Vertex v = G.Vertices[G._cardV - 1];

		// Intermediäre Liste der Bögen des kürzesten Weges
		List<Network.Arc> P = new List<Network.Arc>();

		len = 0;

		min = int.MaxValue;

		// Durchlaufe alle Knoten von t bis s
		while (v.Index != 0)
		{
			// Walks the pred chain from the sink back to vertex 0; a missing arc between pred and
			// the current vertex means the labels are inconsistent and the method returns false.
			if (G.FindArcIndex(v.Label.pred, v.Index, out currArc))
			{
				// A simple path has at most |A| arcs; exceeding that count means the pred chain
				// loops, so the walk stops instead of running forever.
				if (P.Count + 1 > G._cardA)
					return false;
				else
				{
					// Trage den Bogen im Residualnetzwerk im kürzesten Weg ein
					P.Add(G.Arcs[currArc]);

					t_arc_u = G.GetFlow(xVar, xRndVar, xInd, G.Arcs[currArc]);

					// The path length here is the sum of the GetFlow values, matching the distance
					// used by the weighted searches; e.g. arcs with 3, 5 and 2 give len 10 and min
					// 2.
					len += t_arc_u;

					min = Math.Min(min, t_arc_u);
				}
			}
			else
				return false;

			v = G.Vertices[v.Label.pred];
		}

		// Drehe die Reihenfolge der Bögen um
		P.Reverse();

		// Arcs were collected sink-to-source and reversed above, so p runs from the source to the
		// sink.
		p = P.ToArray();

		// An empty path can only arise if the sink is vertex 0, which the callers treat as no
		// augmenting path.
		return p.Length != 0;
	}

	// Trägt einen s-t-Weg im Residualnetzwerk ein
	// Die Reihenfolge der Bögen entspricht der eines s-t-Weges
	private bool SetShortestPath(int? s)
	{
		// Laufindex für Bögen im Residualnetzwerk
		int currArc_x = 0;

		// Testvariable für die Restkapazität des Bögens
		int t_arc_u = 0;

		// Testvariable für die Kosten des Bögens
		int t_arc_c = 0;

		// Aktuell betrachteter Knoten
		Network.Vertex v = G.Vertices[G._cardV - 1];

		// Intermediäre Liste der Bögen des kürzesten Weges
		List<ResidualNetwork.ResidualArc> P = new List<ResidualNetwork.ResidualArc>();

		len = 0;

		min = int.MaxValue;

		// Durchlaufe alle Knoten von t bis s
		while (v.Index != 0)
		{
			// The back flag recorded in the label picks between a forward and a backward residual
			// arc joining the same pair of vertices; without it the wrong arc could be found.
			if (G_x.FindResidualArcIndex(v.Label.pred, v.Index, v.Label.back, out currArc_x))
			{
				// Same loop guard as above, bounded by the residual arc count.
				if (P.Count + 1 > G_x._cardA_x)
					return false;
				else
				{
					// Trage den Bogen im Residualnetzwerk im kürzesten Weg ein
					P.Add(G_x._A_x[currArc_x]);

					t_arc_u = G_x._A_x[currArc_x].u;

					if (s != null)
						t_arc_c = G_x._A_x[currArc_x].GetCost((int)s);

					// With a cost index s the length is the summed cost, but the bottleneck is
					// always taken from residual capacity u, since that bounds the augmentable
					// flow.
					len += s != null ? t_arc_c : t_arc_u;

					min = Math.Min(min, t_arc_u);
				}
			}
			else
				return false;

			v = G.Vertices[v.Label.pred];
		}

		// Drehe die Reihenfolge der Bögen um
		P.Reverse();

		// Only p_x is replaced here; p keeps whatever an earlier call on the original network
		// stored.
		p_x = P.ToArray();

		return p_x.Length != 0;
	}

	// Trägt einen s-t-Weg im Residualnetzwerk mit dem gewählten Algorithmus ein
	public bool SetFlowAugmentingPath(Network.FlowVariant xVar, Network.FlowIndex xInd)
	{
		// Dispatches on the globally configured search; every variant writes pred/dist labels into
		// G's vertices, which SetShortestPath then walks back from the sink. Any value outside the
		// enum returns false without touching p, len or min.
		switch (App.ShPathAlg)
		{
			case Algorithm.Moore_BFS: if (!Moore_BFS(xVar, App.XRndVar, xInd)) return false; break;

			case Algorithm.Tarjan_DFS: if (!Tarjan_DFS(xVar, App.XRndVar, xInd)) return false; break;

			case Algorithm.Dijkstra: if (!Dijkstra(xVar, App.XRndVar, xInd)) return false; break;

			case Algorithm.Dijkstra_PQ: if (!Dijkstra_PQ(xVar, App.XRndVar, xInd)) return false; break;

			case Algorithm.BellmanFord: if (!BellmanFord(xVar, App.XRndVar, xInd)) return false; break;

			case Algorithm.BellmanFord_HS: if (!BellmanFord_HS(xVar, App.XRndVar, xInd)) return false; break;

			default: return false;
		}

		// Labels come from the search just run, so the path is rebuilt from them straight away.
		return SetShortestPath(xVar, App.XRndVar, xInd);
	}

	// Trägt einen s-t-Weg im Residualnetzwerk mit dem gewählten Algorithmus ein
	// Da kein Fluss gegeben ist, bedeutet inf = null, dass die Bögen 0 => ∞ sind
	public bool SetFlowAugmentingPath()
	{
		switch (App.ShPathAlg)
		{
			case Algorithm.Moore_BFS: if (!Moore_BFS()) return false; break;

			case Algorithm.Tarjan_DFS: if (!Tarjan_DFS()) return false; break;

			case Algorithm.Dijkstra: if (!Dijkstra(null)) return false; break;

			case Algorithm.Dijkstra_PQ: if (!Dijkstra_PQ(null)) return false; break;

			case Algorithm.BellmanFord: if (!BellmanFord(null)) return false; break;

			case Algorithm.BellmanFord_HS: if (!BellmanFord_HS(null)) return false; break;

			default: return false;
		}

		// Without a cost index the residual capacity u is the arc length.
		return SetShortestPath(null);
	}

	// Trägt einen s-t-Weg im Residualnetzwerk mit Minimalkosten entsprechend dem gewählten Algorithmus ein
	// Länge eines jeden Bogens a=(v,w) ist x(a) * kostenvektor(a), x(a) ist Ausprägung im aktuellen Fluss auf a in {0,1}
	public bool SetMinimalCostFlowAugmentingPath(int s)
	{
		switch (App.ShPathAlg)
		{
			// Breadth- and depth-first search ignore arc lengths, so for a minimum-cost path they
			// fall through to the corresponding Dijkstra variant, which in turn may fall through
			// to Bellman-Ford.
			case Algorithm.Moore_BFS: goto case Algorithm.Dijkstra;

			case Algorithm.Tarjan_DFS: goto case Algorithm.Dijkstra_PQ;

			// Dijkstra is only correct for non-negative lengths; a single residual arc with
			// negative cost under s diverts to Bellman-Ford before any labels are written.
			case Algorithm.Dijkstra:
				// Wenn Bögen mit negativen Kosten (-inf) vorhanden sind, muss Bellman-Ford verwendet werden
				if (HasNegativeLengthPath(s))
					goto case Algorithm.BellmanFord;
				else
				{
					if (!Dijkstra(s))
						return false;
					break;
				}

			case Algorithm.Dijkstra_PQ:
				// Wenn Bögen mit negativen Kosten (-inf) vorhanden sind, muss Bellman-Ford verwendet werden
				if (HasNegativeLengthPath(s))
					goto case Algorithm.BellmanFord_HS;
				else
				{
					if (!Dijkstra_PQ(s))
						return false;
					break;
				}

			// Bellman-Ford labels do not settle when a negative cycle is reachable, so such a
			// network yields false rather than a path.
			case Algorithm.BellmanFord:
				// Hat das Residualnetzwerk einen Zyklus mit negativen Kosten, kann kein kürzester Weg bestimmt werden
				if (new NegativeCycle(G, G_x).HasNegativeLengthCycle(s))
					return false;
				else
				{
					if (!BellmanFord(s))
						return false;
					break;
				}

			case Algorithm.BellmanFord_HS:
				// Hat das Residualnetzwerk einen Zyklus mit negativen Kosten, kann kein kürzester Weg bestimmt werden
				if (new NegativeCycle(G, G_x).HasNegativeLengthCycle(s))
					return false;
				else
				{
					if (!BellmanFord_HS(s))
						return false;
					break;
				}

			default: return false;
		}

		// Path length is summed with the cost under s, matching the distances of the search used.
		return SetShortestPath(s);
	}

	// Gibt an, ob ein Bogen im Residualnetzwerk eine negative Länge/Kosten hat
	public bool HasNegativeLengthPath(int s)
	{
		// Scans every residual arc, not only those reachable from the source, so one negative arc
		// anywhere forces the Bellman-Ford route.
		foreach (ResidualNetwork.ResidualArc a in G_x._A_x)
			if (a.GetCost(s) < 0)
				return true;

		return false;
	}
}
