# Local stand-in (not the real services) for every remote server the two programs call:
# the update/sign-in server (update.example), the shop-listing service (ware.124zhe.com),
# the item detail API (acs.m.taobao.com), the goods search API (gw-api.pinduoduo.com) and,
# for any other host, saved pages from pages/<host><path>. It runs as a plain HTTP proxy
# (clients send absolute URLs); all API answers are computed from catalogue.json.
import argparse
import hashlib
import json
import os
import secrets
import threading
import uuid
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
PAGES = os.path.join(HERE, "pages")
with open(os.path.join(HERE, "catalogue.json"), encoding="utf-8") as f:
    CAT = json.load(f)

SESSIONS = {}  # token -> cookie, filled by gengxin2.php gxtype=5
LOCK = threading.Lock()


def jdump(obj, ascii_only=True):
    return json.dumps(obj, ensure_ascii=ascii_only)


# ---------- update.example ----------
def gengxin2(form):
    if form.get("gxtype") == "5" and form.get("usertoken") and form.get("appid"):
        token = secrets.token_hex(16)
        cookie = "SID=" + secrets.token_hex(16)
        with LOCK:
            SESSIONS[token] = cookie
        return jdump({"state": "1", "msg": "", "data": token + "----" + cookie})
    return jdump({"state": 0, "msg": "unsupported request", "goodsNum": 0})


# ---------- ware.124zhe.com ----------
def logged_in(headers):
    token = headers.get("X-CSRF-Token", "")
    with LOCK:
        cookie = SESSIONS.get(token)
    return cookie is not None and cookie in headers.get("Cookie", "")


def url_host(url):
    url = url.strip()
    if "://" in url:
        url = url.split("://", 1)[1]
    url = url.lstrip("/")
    for sep in "/?#":
        url = url.split(sep, 1)[0]
    return url.split(":", 1)[0].lower()


def shop_info(form, headers):
    if not logged_in(headers):
        return "NotLogin"
    host = url_host(form.get("shopUrl", ""))
    for s in CAT["shops"]:
        if s["host"] == host:
            return jdump({"result": "success", "source": s["source"], "domain": s["domain"],
                          "seller": s["seller"], "hidePriceRange": False})
    return jdump({"result": "fail", "msg": "shop not found"})


SORT_KEYS = {"3": "sales", "4": "created", "5": "collects", "8": "rating"}


def to_int(v, default):
    try:
        return int(v)
    except (TypeError, ValueError):
        return default


def shop_products(form, headers):
    if not logged_in(headers):
        return "NotLogin"
    domain, seller = form.get("domain", ""), form.get("seller", "")
    shop = next((s for s in CAT["shops"] if s["domain"] == domain
                 and (not seller or s["seller"] == seller)), None)
    if shop is None:
        return jdump({"result": "fail"})
    goods = list(shop["goods"])
    key = SORT_KEYS.get(form.get("sortValue", ""))
    if key:
        goods.sort(key=lambda g: g[key], reverse=True)
    size = max(1, to_int(form.get("pageSize"), 24))
    page = max(1, to_int(form.get("pageNo"), 1))
    rows = "".join(
        '<tr><td><div class="fc-blue">%s</div><div class="text-muted">商品ID：%s</div></td>'
        '<td class="price">￥%s</td><td>%d</td></tr>' % (g["title"], g["id"], g["price"], g["sales"])
        for g in goods[(page - 1) * size:page * size])
    html = '<table><tbody class="J_productItemTbody">' + rows + "</tbody></table>"
    return jdump({"result": "success", "productListHmtl": html})


# ---------- acs.m.taobao.com ----------
def item_detail(query):
    try:
        item_id = str(json.loads(query.get("data", ""))["itemNumId"])
    except (ValueError, KeyError, TypeError):
        return jdump({"ret": ["FAIL_SYS_ILLEGAL_ARGUMENT::bad data"]}, False)
    for s in CAT["shops"]:
        for g in s["goods"]:
            if g["id"] == item_id:
                if g["free_shipping"]:
                    postage = "快递包邮" if s["source"] == "taobao" else "免运费"
                else:
                    postage = "快递: " + s["postage_fee"]
                esi = jdump({"delivery": {"postage": postage}}, False)
                return jdump({"ret": ["SUCCESS::调用成功"], "data": {
                    "item": {"itemId": g["id"], "title": g["title"]},
                    "apiStack": [{"name": "esi", "value": esi}]}}, False)
    return jdump({"ret": ["FAIL_SYS_ITEM_NOT_FOUND::商品不存在"]}, False)


# ---------- gw-api.pinduoduo.com ----------
def pdd_error(code, msg):
    return jdump({"error_response": {"error_code": code, "error_msg": msg}})


def pdd_sign(params, secret):
    parts = []
    for k, v in params.items():
        if k == "sign":
            continue
        v = v if isinstance(v, str) else json.dumps(v, separators=(",", ":"))
        parts.append((k + "*M*-*FG2*" + v.replace("\\", ""), k + v.replace("\\", "")))
    text = secret + "".join(p[1] for p in sorted(parts)) + secret
    return hashlib.md5(text.encode("utf-8")).hexdigest().upper()


def as_json(v, default):
    if isinstance(v, str):
        try:
            return json.loads(v) if v.strip() else default
        except ValueError:
            return default
    return default if v is None else v


def is_true(v):
    return str(v).lower() == "true"


def after_coupon(g):
    return g["min_group_price"] - g["coupon_discount"]


PDD_VALUES = {
    0: lambda g: g["min_group_price"],
    1: after_coupon,
    2: lambda g: g["promotion_rate"],
    3: lambda g: g["coupon_discount"],
    5: lambda g: g["sales"],
    6: lambda g: after_coupon(g) * g["promotion_rate"] // 1000,
}
# sort_type: odd code sorts ascending by this key, the next even code descending; 0 keeps catalogue order
PDD_SORTS = {1: PDD_VALUES[2], 3: PDD_VALUES[0], 5: PDD_VALUES[5], 7: PDD_VALUES[3],
             9: PDD_VALUES[1], 11: lambda g: g["join_date"], 13: PDD_VALUES[6]}


def sales_tip(n):
    if n >= 10000:
        return ("%.1f" % (n / 10000)).rstrip("0").rstrip(".") + "万"
    return str(n)


def pdd_goods_view(g):
    day = datetime.strptime(g["join_date"], "%Y-%m-%d").replace(tzinfo=timezone.utc)
    return {"goods_id": g["goods_id"], "goods_name": g["goods_name"],
            "goods_thumbnail_url": "http://img.pdd.example/%d.jpg" % g["goods_id"],
            "min_group_price": g["min_group_price"], "min_normal_price": g["min_normal_price"],
            "coupon_discount": g["coupon_discount"], "has_coupon": g["coupon_discount"] > 0,
            "promotion_rate": g["promotion_rate"], "sales_tip": sales_tip(g["sales"]),
            "merchant_type": g["merchant_type"], "mall_name": g["mall_name"],
            "create_at": int(day.timestamp())}


def pdd_router(body):
    conf = CAT["pdd"]
    try:
        p = json.loads(body.decode("utf-8"))
        assert isinstance(p, dict)
    except (ValueError, AssertionError):
        return pdd_error(10000, "invalid request body")
    if p.get("client_id") != conf["client_id"]:
        return pdd_error(10001, "client_id not found")
    if str(p.get("sign", "")).upper() != pdd_sign(p, conf["client_secret"]):
        return pdd_error(10002, "sign check failed")
    if p.get("type") != "pdd.ddk.goods.search":
        return pdd_error(10003, "unknown api type")
    goods = CAT["pdd_goods"]
    words = str(p.get("keyword", "")).split()
    goods = [g for g in goods if all(w.lower() in g["goods_name"].lower() for w in words)]
    if is_true(p.get("is_brand_goods")):
        goods = [g for g in goods if g["is_brand"]]
    types = [to_int(t, 0) for t in as_json(p.get("merchant_type_list"), [])]
    if types:
        goods = [g for g in goods if g["merchant_type"] in types]
    if is_true(p.get("with_coupon")):
        goods = [g for g in goods if g["coupon_discount"] > 0]
    for r in as_json(p.get("range_list"), []):
        value = PDD_VALUES.get(to_int(r.get("range_id"), -1)) if isinstance(r, dict) else None
        if value:
            lo, hi = to_int(r.get("range_from"), None), to_int(r.get("range_to"), None)
            goods = [g for g in goods if (lo is None or value(g) >= lo) and (hi is None or value(g) <= hi)]
    sort = to_int(p.get("sort_type"), 0)
    key = PDD_SORTS.get(sort if sort % 2 else sort - 1)
    if key:
        goods = sorted(goods, key=key, reverse=sort % 2 == 0)
    size = max(1, to_int(p.get("page_size"), conf["page_size"]))
    page = max(1, to_int(p.get("page"), 1))
    items = [pdd_goods_view(g) for g in goods[(page - 1) * size:page * size]]
    return jdump({"goods_search_response": {"goods_list": items, "total_count": len(goods),
                                            "request_id": uuid.uuid4().hex,
                                            "search_id": secrets.token_hex(8)}}, False)


# ---------- the proxy front ----------
class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, *args):
        pass

    def reply(self, code, body, ctype, cookie=None):
        data = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        if cookie:
            self.send_header("Set-Cookie", cookie)
        self.send_header("Connection", "close")
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(data)
        self.close_connection = True

    def handle_any(self):
        try:
            self.route()
        except Exception as e:  # a stand-in: report, never drop the connection silently
            self.reply(500, jdump({"error": "stand-in server error: %r" % e}), "application/json")

    def route(self):
        url = urlsplit(self.path)
        if url.scheme == "http" and url.port == 443:  # as a TLS port answers plain HTTP
            return self.reply(400, "<html><body>400 plain HTTP request sent to HTTPS port</body></html>",
                              "text/html; charset=utf-8")
        host = url.hostname if url.scheme else (self.headers.get("Host") or "").split(":")[0]
        host, path = (host or "").lower(), url.path or "/"
        query = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        body = self.rfile.read(to_int(self.headers.get("Content-Length"), 0))
        form = dict(query)
        if self.command == "POST" and "json" not in (self.headers.get("Content-Type") or ""):
            text = body.decode("utf-8", "replace")
            form.update({k: v[0] for k, v in parse_qs(text, keep_blank_values=True).items()})
        gbk_json = "application/json; charset=utf-8"  # ASCII-only, so GBK readers decode it too
        if host == "update.example" and path == "/app/gengxin2.php":
            return self.reply(200, gengxin2(form), gbk_json)
        if host == "ware.124zhe.com" and path == "/supply/supply/fetchShopCateInfo":
            return self.reply(200, shop_info(form, self.headers), gbk_json)
        if host == "ware.124zhe.com" and path == "/supply/supply/fetchShopProductList":
            return self.reply(200, shop_products(form, self.headers), gbk_json)
        if host == "acs.m.taobao.com" and path.rstrip("/") == "/h5/mtop.taobao.detail.getdetail/6.0":
            return self.reply(200, item_detail(query), "application/json; charset=utf-8")
        if host == "gw-api.pinduoduo.com" and path == "/api/router":
            return self.reply(200, pdd_router(body), "application/json; charset=utf-8")
        self.saved_page(host, unquote(path))

    def saved_page(self, host, path):
        if path.endswith("/"):
            path += "index.html"
        file = os.path.normpath(os.path.join(PAGES, host, path.lstrip("/")))
        if not host or not file.startswith(PAGES + os.sep) or not os.path.isfile(file):
            return self.reply(404, "<html><body>404 Not Found</body></html>", "text/html; charset=utf-8")
        with open(file, encoding="utf-8") as f:
            page = f.read()
        labels = [x for x in host.split(".")[:-1] if x != "www"] or ["site"]
        name = "sid_" + "_".join(labels).replace("-", "_")
        cookie = None
        if name + "=" not in (self.headers.get("Cookie") or ""):
            cookie = "%s=%s; Path=/" % (name, secrets.token_hex(8))
        self.reply(200, page, "text/html; charset=utf-8", cookie)

    do_GET = do_POST = do_HEAD = handle_any


def main():
    ap = argparse.ArgumentParser(description="Local stand-in server, used as an HTTP proxy.")
    ap.add_argument("--port", type=int, default=8899)
    port = ap.parse_args().port
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    server.daemon_threads = True
    print("stand-in server on http://127.0.0.1:%d" % port, flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
